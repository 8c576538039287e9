/*
 * Company row mapped to table Company; each Supplier must reference one.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Company
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Is_Active { get; set; }
    }
}
