/*
 * Lookup row naming a customer type; customers reference its Id.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Customer_Type
    {
        public int Id { get; set; }
        public string Type { get; set; }
    }
}
