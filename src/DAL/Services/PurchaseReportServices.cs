/*
 * Builds report queries over purchase orders, invoices and sale invoices through a data context
 * that each instance owns. An id of -1 means "no filter" for payment priority, payment status,
 * document type and customer type. The purchase-order lookups catch every exception and return
 * null, so callers have to tell null apart from an empty list. The customer reports collect each
 * matching invoice's customer and remove repeats with Distinct. Within one context, rows with the
 * same key come back as the same instance, so Distinct collapses them.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using eSalesPro.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class purchaseReportServices
    {
        Database1Entities db = new Database1Entities();



        public List<Purchase_Order> poByPayPriority(int id)
        {
            try
            {
                if (id == -1)
                {
                    // Draft == 0 leaves drafts out of every purchase-order report here.
                    return db.Purchase_Order.Where((x => x.is_Active == AppConstant.Active && x.Draft == 0)).ToList();
                }
                return db.Purchase_Order.Where((x => x.Payment_Piriority_Id == id && x.is_Active == AppConstant.Active && x.Draft == 0)).ToList();
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public List<Purchase_Order> poByPayStatus(int id)
        {
            try
            {
                if (id == -1)
                {
                    return db.Purchase_Order.Where((x => x.is_Active == AppConstant.Active && x.Draft == 0)).ToList();
                }
                return db.Purchase_Order.Where((x => x.Payment_Status_Id == id && x.is_Active == AppConstant.Active && x.Draft == 0)).ToList();
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public Purchase_Order poBynumber(int id)
        {
            try
            {
                // Returns null both when no order has this key and when the lookup throws.
                return db.Purchase_Order.Find(id);
            }
            catch (Exception e)
            {
                return null;
            }
        }      

        public List<Purchase_Order> poByDate(string from , string to)
        {
            try
            {
                // Both bounds are inclusive. Any exception from parsing the strings or running the
                // query makes the method return null.
                DateTime datefrom = AppUtils.strToDateTime(from);
                DateTime dateto=AppUtils.strToDateTime(to);
                return db.Purchase_Order.Where((x => x.Created_at >= datefrom && x.Created_at <= dateto && x.is_Active == AppConstant.Active && x.Draft == 0)).ToList();
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public IEnumerable<Customer> creditSale_last_one_month()
        {
            DateTime date = AppUtils.getCurrentTime();
            // AddMonths clamps to the end of a shorter month, so day 31 maps to the previous
            // month's last day. The window covers that moment through now, inclusive at both ends.
            DateTime last_month = date.AddMonths(-1);
            List<Customer> list = new List<Customer>();
            List<Invoice> invoices = db.Invoices.Where((x => x.Created_at<=date && x.Created_at>=last_month && x.Is_Active == AppConstant.Active)).ToList();
            foreach (Invoice inv in invoices)
            {
                list.Add(inv.Customer);
            }
            // Several invoices for one customer yield that customer only once.
            return list.Distinct();
        }

        public IEnumerable<Customer> creditSaleRecord(string docType, string customerType, string dateLimit)
        {
            int doc = AppUtils.strToInt(docType);
            int cust = AppUtils.strToInt(customerType);
            DateTime date = AppUtils.strToDateTime(dateLimit);
            List<Customer> list = new List<Customer>();
            List<Invoice> invoices = new List<Invoice>();
            // Each of the four combinations of -1 and a real id for doc and cust gets its own
            // branch. dateLimit only caps Created_at from above.
            if (doc != -1 && cust != -1)
            {
                invoices = db.Invoices.Where((x => x.Doc_Type_ID == doc & x.Customer.Customer_Type_Id == cust && x.Created_at <= date && x.Is_Active == AppConstant.Active)).ToList();
            }
            else if (doc == -1 && cust == -1)
            {
                invoices = db.Invoices.Where((x => x.Is_Active == AppConstant.Active && x.Created_at <= date)).ToList();
            }
            else if (doc != -1 && cust == -1)
            {
                invoices = db.Invoices.Where((x => x.Doc_Type_ID == doc && x.Is_Active == AppConstant.Active && x.Created_at <= date)).ToList();
            }
            else if (doc == -1 && cust != -1)
            {
                invoices = db.Invoices.Where((x => x.Customer.Customer_Type_Id == cust && x.Is_Active == AppConstant.Active && x.Created_at <= date)).ToList();
            }
            foreach (Invoice inv in invoices)
            {
                list.Add(inv.Customer);
            }
            return list.Distinct();
        }

       
        public IEnumerable<Customer> creditSaleRecordByDocType(int docType)
        {            
           
            List<Customer> list = new List<Customer>();
            List<Invoice> invoices = new List<Invoice>();
            // -1 returns customers from every active invoice, whatever its document type.
            if(docType==-1)
            {
                invoices=db.Invoices.Where((x => x.Is_Active == AppConstant.Active)).ToList();
            }
            else
            {
                invoices = db.Invoices.Where((x => x.Doc_Type_ID == docType && x.Is_Active == AppConstant.Active)).ToList();
            }
            foreach (Invoice inv in invoices)
            {
                list.Add(inv.Customer);
            }
            return list.Distinct();
        }


        public IEnumerable<Product> soldProducts()
        {
            List<Product> list = new List<Product>();
            // Only active, non-draft sale invoices count. Each one reaches its product through
            // Sale, and Distinct keeps one entry per product.
            List<Sale_Invoice> obj = db.Sale_Invoice.Where((x => x.Is_Active == AppConstant.Active && x.Draft == 0)).ToList();
            foreach (Sale_Invoice i in obj)
            {
                list.Add(i.Sale.Product);
            }
            return list.Distinct();
        }

        public IEnumerable<Customer> creditSaleRecordByCustomerType(int customerTypeId)
        {

            List<Customer> list = new List<Customer>();
            List<Invoice> invoices = new List<Invoice>();
            // -1 returns customers from every active invoice, whatever their customer type.
            if (customerTypeId == -1)
            {
                invoices = db.Invoices.Where((x => x.Is_Active == AppConstant.Active)).ToList();
            }
            else
            {
                invoices = db.Invoices.Where((x => x.Customer.Customer_Type_Id == customerTypeId && x.Is_Active == AppConstant.Active)).ToList();
            }
            foreach (Invoice inv in invoices)
            {
                list.Add(inv.Customer);
            }
            return list.Distinct();
        }

        public List<Customer_Type> customerTypes()
        {
            // Returns every customer type, with no active filter, unlike the other list queries.
            return db.Customer_Type.ToList();
        }

        public List<Document_Type> listOfDocTypes()
        {
            // Returns every document type, unfiltered.
            return db.Document_Type.ToList();
        }
    }
}
