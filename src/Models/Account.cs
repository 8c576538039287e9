/*
 * Entity row for an account, holding credit, debit and balance figures and contact details, linked
 * to one Bank through Bank_Id and to a set of Suppliers.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Account
    {
        public Account()
        {
            // Starts as an empty set, so suppliers can be added to a new account without a null
            // check.
            this.Suppliers = new HashSet<Supplier>();
        }
    
        public int Id { get; set; }
        public string Account_Title { get; set; }
        public double Credit { get; set; }
        public double Debit { get; set; }
        public double Balance { get; set; }
        public int Bank_Id { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        /// <summary>
        /// Integer flag; AccountServices lists only rows whose value equals AppConstant.Active.
        /// </summary>
        public int Is_Active { get; set; }
        public string Contact_Number { get; set; }
        public string Email { get; set; }
        public string Phone_Extension { get; set; }
        public string Mobile_Number { get; set; }
        public string Fax { get; set; }
        public string Account_No { get; set; }
    
        public virtual Bank Bank { get; set; }
        public virtual ICollection<Supplier> Suppliers { get; set; }
    }
}
