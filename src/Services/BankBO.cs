/*
 * Reads and writes Bank rows through one Entity Framework context held for the object's lifetime;
 * add only stages a bank, and save then commits every staged change.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class BankBO
    {
        Database1Entities db = new Database1Entities();

        public void add(Bank bank)
        {
            db.Banks.Add(bank);
        }

        public void save()
        {
            db.SaveChanges();
        }

        public Bank find(int id)
        {
            // Null when no bank has this key.
            var bank = db.Banks.Find(id);
            return bank;
        }
       
        public List<Bank> listOfAllBank()
        {
            var BankList = db.Banks.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return BankList;
        }
    }
}
