/*
 * Holds a plain int Invoice_Id; no navigation or relationship maps it.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Invoice_Document
    {
        public int Id { get; set; }
        public int Invoice_Id { get; set; }
        public int is_Active { get; set; }
    }
}
