/*
 * Data-access service for sales documents built on one Entity Framework context: it lists, finds
 * and stages invoices, invoice, quote and item-sale document rows and invoice logs, checks
 * proposed document numbers against stored maxima, and runs report queries over invoices and their
 * Sale_Invoice line rows. The add methods only stage entities in the shared context, so a caller
 * must follow them with one of the save methods, each of which commits every pending change in
 * that context. Most report queries leave out drafts and inactive rows and return null when the
 * query throws. Settling a customer's balance updates each open invoice and records a
 * Sale_Transaction_History row through a separate SaleTransactionService.
 */
using eSalesPro.AppConstants;
using eSalesPro.Models;
using eSalesPro.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Data.Entity.Validation;   

namespace eSalesPro.Services
{
    /// <summary>
    /// Holds one database context for its lifetime, so entities read here stay tracked and any
    /// later save on this instance commits changes made to them.
    /// </summary>
    public class InvoiceServices
    {
        //declearation of database service 
        Database1Entities db = new Database1Entities();
        /// <summary>
        /// Transaction history rows are added and saved through this service rather than through
        /// db, so committing them does not depend on this class's save methods.
        /// </summary>
        SaleTransactionService sale_transaction_service = new SaleTransactionService();
        //function to check all invoice in database service
        public List<Invoice> listOfInvoices()
        {
            // Finalised invoices only: Draft 0 marks a finished invoice, while
            // listOfInvoicesbyDraft below returns the Draft 1 rows.
            return db.Invoices
                .Where(x => x.Is_Active == AppConstant.Active && x.Draft == 0)
                .ToList();
        }

        //function to check all invoice drafts in database service
        public List<Invoice> listOfInvoicesbyDraft()
        {
            return db.Invoices
                .Where(x => x.Is_Active == AppConstant.Active && x.Draft == 1)
                .ToList();
        }
        
        //add invoice
        public void addInvoice(Invoice obj)
        {
            // Staged only; the row gets no database Id and is not persisted until save or one of
            // its aliases runs.
            db.Invoices.Add(obj);
        }

        public void addInvoiceDocument(Invoice_Document obj)
        {
            db.Invoice_Document.Add(obj);
        }

        public void addQuoteDocument(Quote_Document obj)
        {
            db.Quote_Document.Add(obj);
        }

        public void addItemSaleDocument(Item_Sale_Document obj)
        {
            db.Item_Sale_Document.Add(obj);
        }

        //add Invoice Log
        public void addInvoiceLog(Invoice_Log obj)
        {
            db.Invoice_Log.Add(obj);
        }
        
        //find invoice by its id
        public Invoice find_invoice(int id)
        {
            // Find looks up the primary key and returns null when no row matches, so callers must
            // check the result.
            return db.Invoices.Find(id);
        }

        public Invoice_Document find_invoice_document(int id)
        {
            return db.Invoice_Document.Find(id);
        }

        public Invoice_Document find_invoice_doc_by_invoice_id(int id)
        {
            // FirstOrDefault yields null when the invoice has no document row; if several rows
            // share the Invoice_Id, which one comes back is not fixed because no ordering is
            // applied.
            var doc = db.Invoice_Document
                .Where(x => x.Invoice_Id == id)
                .FirstOrDefault();
            return doc;
        }

        public Quote_Document find_quote_doc_by_invoice_id(int id)
        {
            var doc = db.Quote_Document
                .Where(x => x.Invoice_Id == id)
                .FirstOrDefault();
            return doc;
        }

        public Item_Sale_Document find_item_sale_doc_by_invoice_id(int id)
        {
            var doc = db.Item_Sale_Document
                .Where(x => x.Invoice_Id == id)
                .FirstOrDefault();
            return doc;
        }

        public Quote_Document find_quote_document(int id)
        {
            return db.Quote_Document.Find(id);
        }

        public Item_Sale_Document find_item_sale_document(int id)
        {
            return db.Item_Sale_Document.Find(id);
        }

        //find payment method by its id
        public Payment_Methods find_payment_method(int id)
        {
            return db.Payment_Methods.Find(id);
        }

        //find invoice then bring all of its history
        public List<Sale_Transaction_History> find_invoice_then_list_history(int id)
        {
            // Active history entries for one invoice, newest first by Id, so the first element is
            // the most recently inserted entry.
            var history = db.Sale_Transaction_History.OrderByDescending(x => x.Id)
                .Where(x => x.Invoice_Id == id && x.is_Active == AppConstant.Active).ToList();
            return history;
        }

        //check invoice number
        public bool checkInoviceNumber(string number, decimal invoice)
        {
            // A number is accepted only when no active invoice already uses it and the numeric
            // part is not below the highest Invoice_max_number stored.
            var inv = db.Invoices
                .Where(x => x.Invoice_Number == number && x.Is_Active == AppConstant.Active).ToList();
            // The nullable cast lets Max return null on an empty table instead of throwing, and
            // null becomes 0, so any non-negative number passes this check on an empty table.
            var max = db.Invoices.Max(x => (decimal?)x.Invoice_max_number) ?? 0;
            if (inv.Count > 0)
            {
                return false;
            }
            // Equality passes: with a stored max of 50, invoice 50 returns true and invoice 49
            // returns false.
            if (invoice < max)
            {
                return false;
            }
            return true;
        }

        public decimal Invoice_Document_MaxId()
        {
            try
            {
                // Max on a non-nullable column throws when the table is empty; the catch turns
                // that into 0, so the next document Id a caller derives starts at 1.
                return db.Invoice_Document.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }
            
        }

        public decimal Quotation_Document_MaxId()
        {
            try
            {
                return db.Quote_Document.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }

        }

        public decimal Item_Sale_Document_MaxId()
        {
            try
            {
                return db.Item_Sale_Document.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// Returns one of three strings: "True" for an existing document whose is_Active equals
        /// AppConstant.zeroValue, "New_Document" for the next unused Id, and "False" for anything
        /// else.
        /// </summary>
        public string checkInoviceNumberDocument(decimal invoice)
        {
            var response = "True";
            var inv = db.Invoice_Document
                .Where(x => x.Id == invoice && x.is_Active == AppConstant.zeroValue)
                .ToList();
            var count = inv.Count();
            // Highest existing Id plus one is the only Id accepted as a new document; on an empty
            // table this is 0 + 1 = 1.
            var max_id = db.Invoice_Document.Max(x => (int?)x.Id) ?? 0;
            max_id = max_id + 1;
            // With Ids up to 10, an invoice value of 7 that matches one row passes here; 11 with
            // no match falls through to "New_Document"; 12 or an unmatched 7 give "False".
            if (count == 1 && invoice < max_id)
            {
                return response;
            }
            else
            {
                if (invoice == max_id && count == 0)
                {
                    response = "New_Document";
                    return response;
                }
                response = "False";
                return response;
            }
        }

        /// <summary>
        /// Same three-way check as checkInoviceNumberDocument, applied to the Quote_Document table.
        /// </summary>
        public string checkQuoteNumberDocument(decimal invoice)
        {
            var response = "True";
            var inv = db.Quote_Document
                .Where(x => x.Id == invoice && x.is_Active == AppConstant.zeroValue)
                .ToList();
            var count = inv.Count();
            var max_id = db.Quote_Document.Max(x => (int?)x.Id) ?? 0;
            max_id = max_id + 1;
            if (count == 1 && invoice < max_id)
            {
                return response;
            }
            else
            {
                if (invoice == max_id && count == 0)
                {
                    response = "New_Document";
                    return response;
                }
                response = "False";
                return response;
            }
        }

        /// <summary>
        /// Same three-way check as checkInoviceNumberDocument, applied to the Item_Sale_Document
        /// table.
        /// </summary>
        public string checkItemSaleNumberDocument(decimal invoice)
        {
            var response = "True";
            var inv = db.Item_Sale_Document
                .Where(x => x.Id == invoice && x.is_Active == AppConstant.zeroValue)
                .ToList();
            var count = inv.Count();
            var max_id = db.Item_Sale_Document.Max(x => (int?)x.Id) ?? 0;
            max_id = max_id + 1;
            if (count == 1 && invoice < max_id)
            {
                return response;
            }
            else
            {
                if (invoice == max_id && count == 0)
                {
                    response = "New_Document";
                    return response;
                }
                response = "False";
                return response;
            }
        }

        //check item sale number
        public bool check_Item_Sale_Number(string number, decimal invoice)
        {
            // Uniqueness is checked against Item_Sale_Number on active invoices, but the minimum
            // comes from Item_Sale_Max_Number in the Item_Sale_Document table.
            var inv = db.Invoices
                .Where(x => x.Item_Sale_Number == number && x.Is_Active == AppConstant.Active).ToList();
            // An empty document table gives 0 through the nullable cast, so only the uniqueness
            // test can reject a number then.
            var max = db.Item_Sale_Document.Max(x => (decimal?)x.Item_Sale_Max_Number) ?? 0;
            if (inv.Count > 0)
            {
                return false;
            }
            if (invoice < max)
            {
                return false;
            }
            return true;
        }

        //save all changes
        public void save()
        {
            // SaveChanges commits every pending add and edit in the shared context, including rows
            // staged by any of the add methods.
            db.SaveChanges();
        }
        // save quote doc changes
        public void save_quote_document()
        {
            // Calls the same SaveChanges as save, so it commits all pending changes, not just
            // quote documents.
            db.SaveChanges();
        }
        // save Item SaleDoc changes
        public void save_item_sale_document()
        {
            db.SaveChanges();
        }

        //save invoice document
        public void save_invoice_document()
        {
            db.SaveChanges();
        }



        //function to calculae max id in invoice database table
        public int InvoiceMaxId()
        {
            // Int variant of Invoice_Document_MaxId with the same empty-table fallback to 0.
            try
            {
                return db.Invoice_Document.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //function to calculae max id in quote database table
        public int QuoteMaxId()
        {
            try
            {
                return db.Quote_Document.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //function to calculae max id in item sale database table
        public int ItemSaleMaxId()
        {
            try
            {
                return db.Item_Sale_Document.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //get max invoice number
        public decimal maxNumberInvoice(decimal number)
        {
            // Returns the larger of the given number and the stored maximum: with a stored max of
            // 40, 45 returns 45 and 30 returns 40; an empty table counts as 0.
            var max = db.Invoices.Max(x => (decimal?)x.Invoice_max_number) ?? 0;
            if (number > max)
            {
                return number;
            }
            else
            {
                return max;
            }
        }

        public List<Sale_Invoice> find_invoice_sale(int id)
        {
            // All line rows linked to the invoice, with no active or draft filter.
            var sales = db.Sale_Invoice.Where(x => x.Invoice_ID == id).ToList();
            return sales;
        }


        /// <summary>
        /// Returns null, not an empty list, when the query throws, so callers must handle both.
        /// </summary>
        public List<Invoice> saleReportByusername(string username)
        {
            try
            {
                // Filters through the User navigation, matching the username exactly as the
                // database collation compares it.
                return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => x.User.username == username && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Matches the raw ID against all three numbering schemes at once, so one call can return
        /// an invoice, a quote and an item sale that share the same numeric part.
        /// </summary>
        public List<Invoice> saleReportByInvoice(string ID)
        {

            try
            {
                // Each format constant is prefixed to ID to rebuild a full stored document number
                // for that scheme.
                var invoiceID = AppConstant.invoice_format + ID;
                var quoteID = AppConstant.quote_format + ID;
                var itemSaleID = AppConstant.item_sale_format + ID;
                // Drafts are not excluded here, unlike the other invoice reports.
                var report = db.Invoices.Where(x => (x.Invoice_Number == invoiceID || x.Quote_Number == quoteID || x.Item_Sale_Number == itemSaleID) && x.Is_Active == AppConstant.Active).ToList();
                return report;
            }
            catch (DbEntityValidationException ex)
            {
                foreach (var entityValidationErrors in ex.EntityValidationErrors)
                {
                    foreach (var validationError in entityValidationErrors.ValidationErrors)
                    {
                        // Each failing property is written to trace output with its entity type
                        // before the method returns null.
                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",
                    entityValidationErrors.Entry.Entity.GetType().FullName,
                    validationError.PropertyName,
                    validationError.ErrorMessage);
                    }
                }
                return null;
            }
            
        }

        public List<Invoice> saleReportByDocType(int docTypeID)
        {
            try
            {
                // -1 means every document type and is sorted newest first; a specific type id
                // returns rows without any ordering.
                if (docTypeID == -1)
                {
                    return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
                }
                return db.Invoices.Where(x => x.Document_Type.Id == docTypeID && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
            
        }

        public List<Invoice> saleReportByPayType(int payTypeID)
        {
            try
            {
                // -1 means every payment status; otherwise the id is compared with Pay_Status_ID,
                // and both branches sort newest first.
                if (payTypeID == -1)
                {
                    return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
                }
                return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => x.Pay_Status_ID == payTypeID && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<Invoice> saleReportByDate(DateTime from, DateTime to)
        {
            try
            {
                // Both bounds are inclusive, and the comparison uses the full timestamp, so a to
                // value at midnight leaves out the rest of that day.
                return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => x.Created_at >= from && x.Created_at <= to && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<Invoice> PaymentStatusByDate(int id, DateTime from, DateTime to)
        {
            try
            {
                // Same inclusive date window as saleReportByDate, limited to one customer's
                // invoices.
                return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => x.Customer_ID == id && x.Created_at >= from && x.Created_at <= to && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }
        public List<Invoice> SaleReportByTodayAndPreviousDay()
        {
            // The window covers the 24 hours before the current time given by AppUtils, not two
            // calendar days.
            var to = AppUtils.getCurrentTime();
            var from = to.AddDays(-1);
            try
            {
                // An invoice qualifies if it was created in the window and is not a draft, or if
                // it was updated in the window; the second case admits drafts too.
                return db.Invoices.OrderByDescending(x => x.Created_at).Where(x => (x.Created_at >= from && x.Created_at <= to && x.Draft == 0 && x.Is_Active == AppConstant.Active) || (x.Updated_at >= from && x.Updated_at <= to && x.Is_Active == AppConstant.Active)).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        //function to check all the customer invoices by customer id
        public List<Invoice> invoices_by_customer(int id)
        {
            try
            {
                // Includes drafts as well as finished invoices, since only Is_Active is checked.
                var invoices = db.Invoices.Where(x => x.Customer_ID == id && x.Is_Active == AppConstant.Active).ToList();
                return invoices;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //function to get all the customer item sale
        public List<Sale_Invoice> item_sale_by_customer(int id)
        {
            try
            {
                // Customer and active state are read from the related Sale, not from the
                // Sale_Invoice row itself.
                var sale = db.Sale_Invoice.Where(x => x.Sale.Customer_ID == id && x.Sale.Is_Active == AppConstant.Active)
                    .ToList();
                return sale;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        //function to reset all the customer invoice status by cutomer id
        public void pay_invoices_by_customer(int id, int method_id)
        {
            //find all the invoices by the customer
            var invoices = db.Invoices.Where(x => x.Customer_ID == id && x.Is_Active == AppConstant.Active).ToList();
            //get the payment type name
            var type = payment_method_id_to_name(method_id);
            //loop all the invoices and set them to paid 
            foreach (var invoice in invoices)
                {
                    //find the invoice
                        var inv = db.Invoices.Find(invoice.Id);
                        // Amount_Left is what the customer still owes; invoices already at zero
                        // are skipped below and get no history row.
                        var paid_amount = inv.Amount_Paid;
                        var left_amount = inv.Amount_Left;
                    // if there is no amount left then ignore the current invoice
                            if (left_amount != 00.00m)
                                {
                        //if amount is left but there amount already added to the paid then
                        //calvulate the amount from net
                        //otherwise set the paid amount to the net amount
                                    var amount = 00.0m;
                                    var net_amount = 00.00m;
                                    var vat_amount = 00.00m;
                                    // Both branches record the outstanding balance as the amount
                                    // settled: paid 30 with 70 left becomes paid 100, and paid 0
                                    // with 70 left becomes paid 70; either way amount is 70.
                                    if (paid_amount != 00.00m)
                                        {
                                            inv.Amount_Paid = inv.Amount_Paid + left_amount;
                                            amount = left_amount;
                                    }
                                else
                                        {
                                            inv.Amount_Paid = inv.Amount_Left;
                                            amount = inv.Amount_Paid;
                                        }

                        // set amounnt left  = 0.0
                        //set payment status id to paid
                        //set updated time
                        //save changes
                                        inv.Amount_Left = AppConstant.zeroValue;
                                        inv.Pay_Status_ID = AppConstant.Payment_Status_Paid;
                                        inv.Updated_at = AppUtils.getCurrentTime();
                                        db.SaveChanges();

                        //set net amount for transaction history
                        //set vat for transaction history
                            net_amount = Math.Round(amount / 1.2m, 3);
                            vat_amount = Math.Round((amount - net_amount), 3);

                            Sale_Transaction_History item = new Sale_Transaction_History();
                                        item.Created_at = AppUtils.getCurrentTime();
                                        item.Updated_at = item.Created_at;
                                        item.is_Active = AppConstant.Active;
                                        item.Invoice_Id = inv.Id;
                                        item.Date = item.Created_at;
                                        // Reads the Customer navigation, which must resolve for
                                        // every settled invoice.
                                        item.Customer_Name = inv.Customer.Name;
                                        item.Gross = amount;
                                        item.Invoice_Number = inv.Invoice_Number;
                            //save in transaction history
                            item.Net_Amount = net_amount;
                                        // The payment method name comes from method_id through
                                        // payment_method_id_to_name, so an unknown id is stored as
                                        // "None".
                                        item.Payment_Type = type;
                                        item.Status = "Paid";
                            item.Vat = vat_amount;
                                        // Each history row is saved right away by the separate
                                        // service, one save per settled invoice.
                                        sale_transaction_service.addSaleTransaction(item);
                                        sale_transaction_service.save();

                                }
                }
        }

        //function to get data report by date
        public List<Sale_Invoice> DataReportByDate(DateTime from, DateTime to)
        {
            try
            {
                // Filters on the Sale_Invoice row's own Created_at, Draft and Is_Active, with the
                // same inclusive bounds as saleReportByDate.
                return db.Sale_Invoice.Where(x => x.Created_at >= from && x.Created_at <= to && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        //function to bring data for report using sku
        public List<Sale_Invoice> dataReportBysku(string sku_code)
        {
            //get all data for detail report
            try
            {
                // Matches the SKU exactly against the Custom_Label_ field of the product linked
                // through Sale.
                var report_list = db.Sale_Invoice
                .Where(x => x.Sale.Product.Custom_Label_ == sku_code && x.Draft == 0 && x.Is_Active == AppConstant.Active)
                .ToList();
                return report_list;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //function to bring data for report using customer nam
        public List<Sale_Invoice> dataReportByCustomer(string customer)
        {
            //get all data for detail report
            try
            {
                // Matches the customer's name exactly, so every customer sharing that name is
                // included.
                var report_list = db.Sale_Invoice
                .Where(x => x.Sale.Customer.Name == customer && x.Draft == 0 && x.Is_Active == AppConstant.Active)
                .ToList();
                return report_list;
            }
            catch (Exception)
            {
                return null;
            }
        }
        //function to bring data for detail report using doctype id
        public List<Sale_Invoice> DataReportByDocType(int docTypeID)
        {
            try
            {
                // -1 returns all active, finished line rows and -2 returns null on purpose; any
                // other value is matched against the parent invoice's Doc_Type_ID.
                if (docTypeID == -1)
                {
                    return db.Sale_Invoice.Where(x => x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
                }
                if (docTypeID == -2)
                {
                    return null;
                }
                return db.Sale_Invoice.Where(x => x.Invoice.Doc_Type_ID == docTypeID && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        //function to get data for detail report using payment type
        public List<Sale_Invoice> dataReportByPayType(int payTypeID)
        {
            try
            {
                // Same -1 and -2 handling as DataReportByDocType, filtering by the parent
                // invoice's Pay_Status_ID.
                if (payTypeID == -1)
                {
                    return db.Sale_Invoice.Where(x => x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
                }
                if (payTypeID == -2)
                {
                    return null;
                }
                return db.Sale_Invoice.Where(x => x.Invoice.Pay_Status_ID == payTypeID && x.Draft == 0 && x.Is_Active == AppConstant.Active).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }


        //function to get data for detail report using generic queries
        public List<Sale_Invoice> generic_queries(int order_id, int doc_id, string sku_id, string customer_id, int payment_id, string start_date_id, string end_date_id)
        {
            //get all data for detail report
            try
            {
                // order_id follows the same rules: -1 means all finished active rows, -2 gives
                // null, and any other value is compared with the parent invoice's Pay_Status_ID.
                if (order_id == -1)
                {
                    return db.Sale_Invoice
                        .Where(x => x.Draft == 0 && x.Is_Active == AppConstant.Active)
                        .ToList();
                }
                if (order_id == -2)
                {
                    return null;
                }
                return db.Sale_Invoice
                    .Where(x => x.Invoice.Pay_Status_ID == order_id && x.Draft == 0 && x.Is_Active == AppConstant.Active)
                    .ToList();

            }
            catch (Exception)
            {
                return null;
            }
        }

        //function to translate payment status from id to name
        public string payment_status_id_to_name(int payment_status_id)
        {
            // Ids 1 to 8 map to fixed labels; any other value, including 0 or a negative id,
            // returns "None".
            if (payment_status_id == 1)
            {
                return "Paid";
            }
            else if (payment_status_id == 2)
            {
                return "UnPaid";
            }
            else if (payment_status_id == 3)
            {
                return "Partially Paid";
            }
            else if (payment_status_id == 4)
            {
                return "Deposit";
            }
            else if (payment_status_id == 5)
            {
                return "Pay within 7 Days";
            }
            else if (payment_status_id == 6)
            {
                return "Pay within 14 Days";
            }
            else if (payment_status_id == 7)
            {
                return "Pay within 30 Days";
            }
            else if (payment_status_id == 8)
            {
                return "Custom Date";
            }

            return "None";
        }

        //function to translate from payment method id to paymen method name
        public string payment_method_id_to_name(int payment_method_id)
        {
            //if the payment status is cash then return cash
            if (payment_method_id == 1)
            {
                // Ids 1 to 7 map to method names; anything else returns "None", and
                // pay_invoices_by_customer stores that value in history as is.
                return "Cash";
            }
            else if (payment_method_id == 2)
            {
                return "Card";
            }
            else if (payment_method_id == 3)
            {
                return "Cheque";
            }
            else if (payment_method_id == 4)
            {
                return "Bank Transfer";
            }
            else if (payment_method_id == 5)
            {
                return "Paypal";
            }
            else if (payment_method_id == 6)
            {
                return "Credit";
            }
            else if (payment_method_id == 7)
            {
                return "Other";
            }
            return "None";
        }


    }
}
