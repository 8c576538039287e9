/*
 * Holds one product line of a purchase, with the quantities ordered and received, unit prices with
 * and without VAT, totals, and links to its product and supplier. It reaches purchase orders
 * through PO_Sale_Invoice rows and holds serial numbers through Serial_Number_Purchase_Table, and
 * the constructor starts both collections empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Purchase_Order_Product
    {
        public Purchase_Order_Product()
        {
            this.PO_Sale_Invoice = new HashSet<PO_Sale_Invoice>();
            this.Serial_Number_Purchase_Table = new HashSet<Serial_Number_Purchase_Table>();
        }
    
        public int Id { get; set; }
        public string Code { get; set; }
        public string Supplier_Code { get; set; }
        public string Description { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// Quantity and Quantity_Received are separate decimals, so a partial receipt such as 10
        /// ordered and 4 received can be held. Nothing here keeps Received_Total in step with them.
        /// </summary>
        public decimal Quantity_Received { get; set; }
        public decimal Price { get; set; }
        public decimal Price_VAT { get; set; }
        public decimal Total { get; set; }
        public decimal Total_VAT { get; set; }
        public int Product_Id { get; set; }
        public int Supplier_Id { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int is_Active { get; set; }
        public decimal Received_Total { get; set; }
    
        public virtual ICollection<PO_Sale_Invoice> PO_Sale_Invoice { get; set; }
        public virtual Product Product { get; set; }
        public virtual Supplier Supplier { get; set; }
        public virtual ICollection<Serial_Number_Purchase_Table> Serial_Number_Purchase_Table { get; set; }
    }
}
