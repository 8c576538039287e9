/*
 * Reads and writes Account rows through one Entity Framework context; add only stages an account
 * until save is called on the same instance.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class AccountBO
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
            // Find returns an account this context already tracks without querying again, or null
            // when no row has the key.
            var Acc = db.Accounts.Find(id);
            return Acc;
        }
       
        public List<Account> listOfAllAccount()
        {
            // Keeps only rows whose Is_Active equals AppConstant.Active.
            var AccList = db.Accounts.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return AccList;
        }
    }
}
