/*
 * Lookup row of document types; each Invoice references one through Doc_Type_ID.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Document_Type
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public int Is_Active { get; set; }
    }
}
