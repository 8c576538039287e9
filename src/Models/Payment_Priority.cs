/*
 * Describes one payment priority by its Type text. Purchase orders and purchase log entries point
 * to it, and the constructor starts both back-reference collections empty; this class spells the
 * flag is_Active in lowercase, unlike Payment_Methods.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Payment_Priority
    {
        public Payment_Priority()
        {
            this.Purchase_Order = new HashSet<Purchase_Order>();
            this.Purchase_Log = new HashSet<Purchase_Log>();
        }
    
        public int Id { get; set; }
        public string Type { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int is_Active { get; set; }
    
        public virtual ICollection<Purchase_Order> Purchase_Order { get; set; }
        public virtual ICollection<Purchase_Log> Purchase_Log { get; set; }
    }
}
