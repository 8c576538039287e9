/*
 * Names one product category by its Type text and lists its products in a collection. The
 * constructor starts that collection as an empty set, so it is never null on a new object.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Product_Categories
    {
        public Product_Categories()
        {
            this.Products = new HashSet<Product>();
        }
    
        public int Id { get; set; }
        public string Type { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        public int Is_Active { get; set; }
    
        public virtual ICollection<Product> Products { get; set; }
    }
}
