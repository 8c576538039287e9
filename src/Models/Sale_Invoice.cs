/*
 * Joins one invoice to one sale line. Invoice and Sale each keep a Sale_Invoice collection, so a
 * sale line may appear on several invoices and an invoice may hold several lines.
 */
namespace eSalesPro.Models
{
    using System;
    
    #pragma warning disable 1591
    
    public partial class Sale_Invoice
    {
        public int Id { get; set; }
        public int Invoice_ID { get; set; }
        public int Sale_ID { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
        public int Draft { get; set; }
    
        public virtual Invoice Invoice { get; set; }
        public virtual Sale Sale { get; set; }
    }
}
