/*
 * Describes one payment status by its Status text and is shared by four kinds of rows. Invoices,
 * invoice log entries, purchase orders and purchase log entries each point to it, and each kind
 * has a back-reference collection here that the constructor starts empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Payment_Status
    {
        public Payment_Status()
        {
            this.Invoices = new HashSet<Invoice>();
            this.Invoice_Log = new HashSet<Invoice_Log>();
            this.Purchase_Order = new HashSet<Purchase_Order>();
            this.Purchase_Log = new HashSet<Purchase_Log>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// Plain text, and nothing in this class limits which values it may hold.
        /// </summary>
        public string Status { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
    
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<Invoice_Log> Invoice_Log { get; set; }
        public virtual ICollection<Purchase_Order> Purchase_Order { get; set; }
        public virtual ICollection<Purchase_Log> Purchase_Log { get; set; }
    }
}
