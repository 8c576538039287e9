/*
 * Records one serial number sold, tied to an invoice and a sale line. Invoice_Number is stored as
 * text beside Invoice_Id, and this class does not keep the two in agreement.
 */
namespace eSalesPro.Models
{
    using System;
    
    #pragma warning disable 1591
    
    public partial class Serial_Number_Table
    {
        public int Id { get; set; }
        public string Serial_Number { get; set; }
        public string Invoice_Number { get; set; }
        public int Invoice_Id { get; set; }
        public int Sale_Id { get; set; }
        public int Is_Active { get; set; }
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
    
        public virtual Invoice Invoice { get; set; }
        public virtual Sale Sale { get; set; }
    }
}
