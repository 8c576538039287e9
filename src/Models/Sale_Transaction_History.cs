/*
 * Holds a flat record of an invoice transaction: the invoice number, customer name, payment type
 * and status as text, with net, VAT and gross amounts and a date. These are plain fields of their
 * own, so later edits to the linked invoice or customer do not change them.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Sale_Transaction_History
    {
        public int Id { get; set; }
        public string Invoice_Number { get; set; }
        public string Customer_Name { get; set; }
        public string Payment_Type { get; set; }
        public string Status { get; set; }
        public decimal Net_Amount { get; set; }
        public decimal Vat { get; set; }
        public decimal Gross { get; set; }
        public System.DateTime Date { get; set; }
        public int is_Active { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Invoice_Id { get; set; }
    
        public virtual Invoice Invoice { get; set; }
    }
}
