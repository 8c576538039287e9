/*
 * Holds a plain int Invoice_Id, not mapped as a relationship, plus a decimal maximum.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Item_Sale_Document
    {
        public int Id { get; set; }
        public int Invoice_Id { get; set; }
        public int is_Active { get; set; }
        public decimal Item_Sale_Max_Number { get; set; }
    }
}
