/*
 * Holds one warehouse with its name, address, shelf number and an int Quantity. Per-product stock
 * is listed through Product_At_Warehouse rows, which the constructor starts as an empty set.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Warehouse
    {
        public Warehouse()
        {
            this.Product_At_Warehouse = new HashSet<Product_At_Warehouse>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This int count is separate from the decimal Warehouse_Qty values in
        /// Product_At_Warehouse, and nothing here keeps it equal to their sum.
        /// </summary>
        public int Quantity { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Update_at { get; set; }
        public int Is_active { get; set; }
        public string shelf_number { get; set; }
        public string Address { get; set; }
    
        public virtual ICollection<Product_At_Warehouse> Product_At_Warehouse { get; set; }
    }
}
