/*
 * Describes one payment method by its Type text. The invoices and purchase orders that use it sit
 * in two collections, which the constructor starts as empty sets so that neither is null on a new
 * object.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Payment_Methods
    {
        public Payment_Methods()
        {
            this.Invoices = new HashSet<Invoice>();
            this.Purchase_Order = new HashSet<Purchase_Order>();
        }
    
        public int Id { get; set; }
        public string Type { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
    
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<Purchase_Order> Purchase_Order { get; set; }
    }
}
