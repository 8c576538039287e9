/*
 * Holds pack sizes for products: a required Quantity1 and optional inner and outer quantities. The
 * products that use it sit in a collection the constructor starts empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Quantity
    {
        public Quantity()
        {
            this.Products = new HashSet<Product>();
        }
    
        public int Id { get; set; }
        public Nullable<double> Inner_Quantity { get; set; }
        public Nullable<double> Outer_Quantity { get; set; }
        /// <summary>
        /// In C# a member may not share the name of its enclosing class, so renaming this to
        /// Quantity would not compile.
        /// </summary>
        public double Quantity1 { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        public int Is_Active { get; set; }
    
        public virtual ICollection<Product> Products { get; set; }
    }
}
