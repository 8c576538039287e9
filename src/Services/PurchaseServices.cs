/*
 * Reads and stages purchase-order data through one Database1Entities context per instance. The
 * list and lookup methods query at once and return lists or tracked entities. The add methods only
 * stage new rows. Those rows reach the database when save is called on this same instance, or
 * earlier when deactivate_PO_Sale_Invoice_by_PO commits.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using eSalesPro.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Linq.Expressions;

namespace eSalesPro.Services
{
    public class PurchaseServices
    {
        /// <summary>
        /// Shared by every method. Entities found here are tracked here, so only this instance's
        /// save or deactivate call writes their changes.
        /// </summary>
        Database1Entities db = new Database1Entities();

        /// <summary>
        /// Orders are split by the Draft flag: this method keeps Draft 0 and
        /// listOfPurchaseOrderbyDraft keeps Draft 1. Both drop inactive rows.
        /// </summary>
        public List<Purchase_Order> listOfPurchaseOrder()
        {
            List<Purchase_Order> purchase = db.Purchase_Order.Where(x => x.is_Active == AppConstant.Active && x.Draft == 0).ToList();
            return purchase;
        }
        public List<Purchase_Order> listOfPurchaseOrderbyDraft()
        {
            List<Purchase_Order> purchase = db.Purchase_Order.Where(x => x.is_Active == AppConstant.Active && x.Draft == 1).ToList();
            return purchase;
        }
        public List<Purchase_Order_Status> listOfPurchaseOrderStatus()
        {
            List<Purchase_Order_Status> purchase_status = db.Purchase_Order_Status.Where(x => x.is_Active == AppConstant.Active).ToList();
            return purchase_status;
        }
        public List<Payment_Priority> listOfPaymentPiriority()
        {
            List<Payment_Priority> payment = db.Payment_Priority.Where(x => x.is_Active == AppConstant.Active).ToList();
            return payment;
        }
        /// <summary>
        /// Returns orders touched within the last 24 hours, newest created first, or null if the
        /// query throws.
        /// </summary>
        public List<Purchase_Order> PurchaseReportByTodayAndPreviousDay()
        {
            DateTime date = AppUtils.getCurrentTime();
            DateTime previous_date = date.AddDays(-1);
            try
            {
                // && binds tighter than ||, so an order qualifies if it was created in the window
                // as an active non-draft, or updated in the window while active, drafts included.
                // Example: at 10:00 now, an order created yesterday at 11:00 counts and one
                // created at 09:00 does not.
                List<Purchase_Order> store = db.Purchase_Order.OrderByDescending(x => x.Created_at).Where
                   (
                     x => x.Created_at >= previous_date && x.Created_at <= date && x.Draft == 0 && x.is_Active == AppConstant.Active
                     || x.Updated_at >= previous_date && x.Updated_at <= date && x.is_Active == AppConstant.Active
                   ).ToList();
                return store;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public void addPurchaseOrder(Purchase_Order obj)
        {
            db.Purchase_Order.Add(obj);
        }
        public void add_po_sale_invoice(PO_Sale_Invoice obj)
        {
            db.PO_Sale_Invoice.Add(obj);
        }
        public void add_Purchase_Log(Purchase_Log obj)
        {
            db.Purchase_Log.Add(obj);
        }
        public void addPurchaseProduct(Purchase_Order_Product obj)
        {
            db.Purchase_Order_Product.Add(obj);
        }
        public Purchase_Order find_purchase_order(int id)
        {
            return db.Purchase_Order.Find(id);
        }
        public List<PO_Sale_Invoice> find_po_sale_invoice(int id)
        {
            return db.PO_Sale_Invoice.Where(x => x.Purchase_Order_Invoice_ID == id).ToList();
        }
        /// <summary>
        /// Returns true only if no active order already uses number and purchase is not below the
        /// highest Purchase_Number_Max stored on any order, active or not.
        /// </summary>
        public bool checkPurchaseNumber(string number, decimal purchase)
        {
            List<Purchase_Order> orders = db.Purchase_Order.Where(x => x.Purchase_Number == number && x.is_Active == AppConstant.Active).ToList();
            // The nullable cast makes Max yield null on an empty table, which becomes 0, so any
            // purchase of 0 or more passes then. Example: with a stored maximum of 105, purchase
            // 104 returns false, while 105 or 106 returns true.
            decimal max_id = db.Purchase_Order.Max(x => (decimal?)x.Purchase_Number_Max) ?? 0;
            if (orders.Count > 0)
            {
                return false;
            }
            if (purchase < max_id)
            {
                return false;
            }
            return true;
        }
        public int PurchaseNumberMaxId()
        {
            try
            {
                // Max over an empty table throws rather than returning 0, so the catch returns 1
                // in that case. Otherwise the result is the highest Id of any order, active or
                // not.
                int max_id = (db.Purchase_Order.Max(x => x.Id));
                return max_id;
            }
            catch (Exception ex)
            {
                return 1;
            }
        }
        /// <summary>
        /// Returns the first purchase line for this product and supplier, or null when none exists,
        /// because First throws on an empty sequence.
        /// </summary>
        public Purchase_Order_Product soldHistory(int proId, int suppId)
        {
            try
            {
                // AsEnumerable moves filtering into memory, so the whole Purchase_Order_Product
                // set is read before matching. With no ordering applied, which of several matches
                // comes first is not fixed.
                Purchase_Order_Product result = db.Purchase_Order_Product.AsEnumerable().Where(x => x.Supplier_Id == suppId && x.Product_Id == proId ).First();
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Deactivates every PO_Sale_Invoice link with this purchase order invoice id, and the
        /// purchase product each link points to, committing at once.
        /// </summary>
        public void deactivate_PO_Sale_Invoice_by_PO(int id)
        {
            List<PO_Sale_Invoice> PO_Sale = db.PO_Sale_Invoice.Where(x => x.Purchase_Order_Invoice_ID == id).ToList();
            foreach (var obj in PO_Sale) // Loop through List with foreach
            {
                obj.is_Active = AppConstants.AppConstant.zeroValue;
                obj.Purchase_Order_Product.is_Active = AppConstants.AppConstant.zeroValue;
                // SaveChanges runs once per link and also flushes anything else pending in this
                // context, such as earlier add calls. With no matching links nothing is saved.
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Commits every row staged by the add methods and every change made to entities found
        /// through this instance.
        /// </summary>
        public void save()
        {
            db.SaveChanges();
        }
    }
}
