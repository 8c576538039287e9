/*
 * Holds one entry tied to an invoice and a customer, recording total, credit and debit amounts, a
 * status, and a Custom_Date kept apart from the Created_at and Updated_at stamps.
 */
namespace eSalesPro.Models
{
    using System;
    public partial class Invoice_Log
    {
        public int Id { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
        public decimal Total_Amount { get; set; }
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public System.DateTime Custom_Date { get; set; }
        public int Status { get; set; }
        public int Payment_Type_ID { get; set; }
        /// <summary>
        /// Invoice_ID and the Invoice navigation property are set independently on this class, and
        /// the matching Invoice lists such entries in its Invoice_Log collection.
        /// </summary>
        public int Invoice_ID { get; set; }
        public int Customer_ID { get; set; }
        public int Draft { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Invoice Invoice { get; set; }
        public virtual Payment_Status Payment_Status { get; set; }
    }
}
