/*
 * Holds one sale line for a product and a customer: description, quantity, unit price with and
 * without VAT, totals and a discount. Invoices include the line through Sale_Invoice rows, and
 * serial numbers sold on it are held through Serial_Number_Table, and the constructor starts both
 * collections empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Sale
    {
        public Sale()
        {
            this.Sale_Invoice = new HashSet<Sale_Invoice>();
            this.Serial_Number_Table = new HashSet<Serial_Number_Table>();
        }
    
        public int Id { get; set; }
        public string Description { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceVAT { get; set; }
        public decimal Total { get; set; }
        public decimal Total_VAT { get; set; }
        /// <summary>
        /// Discount is stored apart from Total and Total_VAT, and nothing in this class applies it
        /// to them.
        /// </summary>
        public decimal Discount { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
        public int Product_ID { get; set; }
        public int Customer_ID { get; set; }
        public int Draft { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Product Product { get; set; }
        public virtual ICollection<Sale_Invoice> Sale_Invoice { get; set; }
        public virtual ICollection<Serial_Number_Table> Serial_Number_Table { get; set; }
    }
}
