/*
 * Holds one Database1Entities context per instance for bank reads and writes. Add only stages a
 * bank; it is written when save is called on that same instance.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class BankServices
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
            // Find returns null when no bank has this key.
            Bank bank = db.Banks.Find(id);
            return bank;
        }

        public List<Bank> listOfAllBank()
        {
            List<Bank> banks = db.Banks.Where(x => x.Is_Active == AppConstant.Active).ToList();

            return banks;
        }
    }
}
