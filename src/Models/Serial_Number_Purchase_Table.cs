/*
 * Records one serial number received on a purchase, pointing to the purchase order, its product
 * line and the PO_Sale_Invoice link between them. Purchase_Number is held as text beside PO_Id, so
 * the two can disagree if only one of them is set.
 */
namespace eSalesPro.Models
{
    using System;
    
    #pragma warning disable 1591
    
    public partial class Serial_Number_Purchase_Table
    {
        public int Id { get; set; }
        public string Serial_Number { get; set; }
        public string Purchase_Number { get; set; }
        public int PO_Id { get; set; }
        public int PO_Product_Id { get; set; }
        public int PO_Sale_Invoice_Id { get; set; }
        public int Is_Active { get; set; }
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
    
        public virtual PO_Sale_Invoice PO_Sale_Invoice { get; set; }
        public virtual Purchase_Order Purchase_Order { get; set; }
        public virtual Purchase_Order_Product Purchase_Order_Product { get; set; }
    }
}
