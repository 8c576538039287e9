/*
 * Holds one staff account: name, contact details, login name and password, role, pay rate, tax
 * code and NI number. The invoices and purchase orders linked to the user sit in collections the
 * constructor starts empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class User
    {
        public User()
        {
            this.Invoices = new HashSet<Invoice>();
            this.Purchase_Order = new HashSet<Purchase_Order>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// These properties use lowercase names, unlike Id, Updated_at and Is_Active on the same
        /// class.
        /// </summary>
        public string full_name { get; set; }
        public string display_name { get; set; }
        public string address { get; set; }
        public string postcode { get; set; }
        public string phone { get; set; }
        public string emergency_contact_no { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string role { get; set; }
        /// <summary>
        /// pay_rate is a nullable decimal, so a user may have no rate set.
        /// </summary>
        public Nullable<decimal> pay_rate { get; set; }
        public string tax_code { get; set; }
        public string NI_number { get; set; }
        public string notes { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        public int Is_Active { get; set; }
    
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<Purchase_Order> Purchase_Order { get; set; }
    }
}
