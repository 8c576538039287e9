/*
 * Links one purchase order to one of its product lines: Purchase_Order and Purchase_Order_Product
 * each keep a PO_Sale_Invoice collection, and this row carries both IDs. Serial numbers recorded
 * against the link hang off Serial_Number_Purchase_Table, whose set the constructor starts empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class PO_Sale_Invoice
    {
        public PO_Sale_Invoice()
        {
            this.Serial_Number_Purchase_Table = new HashSet<Serial_Number_Purchase_Table>();
        }
    
        public int Id { get; set; }
        public int Purchase_Order_Invoice_ID { get; set; }
        public int Purchase_Order_Product_ID { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int is_Active { get; set; }
    
        public virtual Purchase_Order Purchase_Order { get; set; }
        public virtual Purchase_Order_Product Purchase_Order_Product { get; set; }
        public virtual ICollection<Serial_Number_Purchase_Table> Serial_Number_Purchase_Table { get; set; }
    }
}
