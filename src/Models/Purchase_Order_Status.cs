/*
 * Names one purchase order status through Status_Type. Each Purchase_Order points to one through
 * Purchase_Order_Status, and the constructor starts this back-reference collection as an empty
 * set.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Purchase_Order_Status
    {
        public Purchase_Order_Status()
        {
            this.Purchase_Order = new HashSet<Purchase_Order>();
        }
    
        public int Id { get; set; }
        public string Status_Type { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int is_Active { get; set; }
    
        public virtual ICollection<Purchase_Order> Purchase_Order { get; set; }
    }
}
