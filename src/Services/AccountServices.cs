/*
 * Holds one Database1Entities context per instance for account reads and writes. An added account
 * is only staged in that context and reaches the database when save is called on the same
 * instance.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class AccountServices
    {
       Database1Entities db = new Database1Entities();

        public void add(Account account)
        {
           db.Accounts.Add(account);
           
        }

        public void save()
        {
            db.SaveChanges();
        }

        public Account find(int id)
        {
            Account account = db.Accounts.Find(id);
            return account;
        }

        public List<Account> listOfAllAccount()
        {
            // Where runs on the DbSet query, so the filter is applied in the database before rows
            // are loaded.
            List<Account> accounts = db.Accounts.Where(x => x.Is_Active == AppConstant.Active).ToList();

            return accounts;
        }
    }


}
