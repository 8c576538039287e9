/*
 * Records how much of one product sits in one warehouse, as a decimal Warehouse_Qty, joining
 * Product and Warehouse through their Product_At_Warehouse collections.
 */
namespace eSalesPro.Models
{
    using System;
    
    #pragma warning disable 1591
    
    public partial class Product_At_Warehouse
    {
        public int Id { get; set; }
        public int Product_Id { get; set; }
        public int Warehouse_Id { get; set; }
        public decimal Warehouse_Qty { get; set; }
        public System.DateTime Created_At { get; set; }
    
        public virtual Product Product { get; set; }
        public virtual Warehouse Warehouse { get; set; }
    }
}
