/*
 * Customer row whose Customer_Type_Id must name an existing Customer_Type, loaded lazily on
 * access.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Customer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Customer_Type_Id { get; set; }
    
        public virtual Customer_Type Customer_Type { get; set; }
    }
}
