/*
 * Entity row for a bank with its name and sort code, plus the Accounts that refer back to it
 * through Bank_Id.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Bank
    {
        public Bank()
        {
            // Empty set, so a new bank never has a null Accounts collection.
            this.Accounts = new HashSet<Account>();
        }
    
        public int Id { get; set; }
        public string Bank_Name { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        public int Is_Active { get; set; }
        public int Sort_Code { get; set; }
        public string Account_Name { get; set; }
    
        public virtual ICollection<Account> Accounts { get; set; }
    }
}
