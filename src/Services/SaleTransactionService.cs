/*
 * Reads and records sale transaction history rows through a private context. Additions are written
 * only when save is called on the same instance.
 */
using eSalesPro.AppConstants;
using eSalesPro.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class SaleTransactionService
    {
        Database1Entities db = new Database1Entities();
        public List<Sale_Transaction_History> listOfTransactionHistory()
        {
            List<Sale_Transaction_History> tran = db.Sale_Transaction_History.Where(x => x.is_Active == AppConstant.Active).ToList();
            return tran;
        }
        public void addSaleTransaction(Sale_Transaction_History obj)
        {
            db.Sale_Transaction_History.Add(obj);
        }

        public Sale_Transaction_History find_sale(int id)
        {
            return db.Sale_Transaction_History.Find(id);


        }

        /// <summary>
        /// Keeps rows whose Invoice_Id equals the Id of their related Invoice, with no is_Active
        /// filter.
        /// </summary>
        public List<Sale_Transaction_History> listOfTransactionHistoryByInvoice()
        {
            List<Sale_Transaction_History> trans = db.Sale_Transaction_History.Where(x => x.Invoice_Id == x.Invoice.Id).ToList();
            return trans;
        }
        public List<Sale_Transaction_History> TransactionHistoryByInvoice(string num)
        {
            // Matches Invoice_Number exactly and puts the newest Created_at first, including
            // inactive rows.
            List<Sale_Transaction_History> trans = db.Sale_Transaction_History.OrderByDescending(x => x.Created_at).Where(x => x.Invoice_Number == num).ToList();
            return trans;
        }
        public void save()
        {
            db.SaveChanges();
        }
    }
}
