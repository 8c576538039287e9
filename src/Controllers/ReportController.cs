/*
 * Serves the reporting screens for sales, purchase orders, credit sales and invoice data, plus
 * printable invoice documents. Each full-page action fills ViewBag with lookup lists for its
 * filters. The filter actions return a partial view that shares its name across one report family,
 * so one page can swap in results from any filter. All data access goes through the service
 * fields; the controller only converts dates and wraps single results in a list before passing
 * them to a view.
 */
using eSalesPro.Models;
using eSalesPro.Services;
using eSalesPro.SessionManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eSalesPro.Utils;

namespace eSalesPro.Controllers
{
    /// <summary>
    /// Being on the class, this filter applies to every action below.
    /// </summary>
    [SessionManagment]
    public class ReportController : Controller
    {
        /// <summary>
        /// Because MVC creates a new controller for each request, these service instances are
        /// created again per request and are not shared between requests.
        /// </summary>
        InvoiceServices invoice_service = new InvoiceServices();
        SaleServices sale_service = new SaleServices();
        PurchaseServices purchase_service = new PurchaseServices();
        /// <summary>
        /// Most purchase and credit report queries use this field, while the other fields serve
        /// lookups and sale data.
        /// </summary>
        purchaseReportServices service = new purchaseReportServices();
        CustomerServices customer_service = new CustomerServices();
        SaleInvoiceServices sale_invoice_service = new SaleInvoiceServices();
        ProductServices product_services = new ProductServices();
        SaleTransactionService sale_transaction_service = new SaleTransactionService();
        ConfigServices config_service = new ConfigServices();

        /// <summary>
        /// Loads the invoice once and reuses it for both the invoice number and the full object. It
        /// also sends the lookup lists, configuration settings and the invoice's history list that
        /// the print view reads. If find_invoice returns null, reading Invoice_Number throws before
        /// the view renders.
        /// </summary>
        public ActionResult Print_Document(int id)
        {
            Invoice x = invoice_service.find_invoice(id);
            ViewBag.Customer = customer_service.listOfAllCustomers();
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.Document_Type = sale_service.listOfDocument_Type();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status();
            ViewBag.invoice_number = x.Invoice_Number;
            ViewBag.config = config_service.List_Config_Settings();
            ViewBag.invoice = x;
            ViewBag.invoiceList = invoice_service.find_invoice_then_list_history(id);

            var sale_list = invoice_service.find_invoice_sale(id);

            return View(sale_list);
        }
        /// <summary>
        /// Builds exactly the same ViewBag and model as Print_Document. Only the view chosen by the
        /// action name differs, so a change to the data one print view needs must be copied into
        /// all three.
        /// </summary>
        public ActionResult Print_Delivery_Note(int id)
        {
            Invoice x = invoice_service.find_invoice(id);
            ViewBag.Customer = customer_service.listOfAllCustomers();
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.Document_Type = sale_service.listOfDocument_Type();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status();
            ViewBag.invoice_number = x.Invoice_Number;
            ViewBag.config = config_service.List_Config_Settings();
            ViewBag.invoice = x;
            ViewBag.invoiceList = invoice_service.find_invoice_then_list_history(id);

            var sale_list = invoice_service.find_invoice_sale(id);

            return View(sale_list);
        }
        /// <summary>
        /// Same data as the other print actions, rendered through the picking list view.
        /// </summary>
        public ActionResult Print_Picking_List(int id)
        {
            Invoice x = invoice_service.find_invoice(id);
            ViewBag.Customer = customer_service.listOfAllCustomers();
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.Document_Type = sale_service.listOfDocument_Type();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status();
            ViewBag.invoice_number = x.Invoice_Number;
            ViewBag.config = config_service.List_Config_Settings();
            ViewBag.invoice = x;
            ViewBag.invoiceList = invoice_service.find_invoice_then_list_history(id);

            var sale_list = invoice_service.find_invoice_sale(id);

            return View(sale_list);
        }
        /// <summary>
        /// Sends only the filter dropdown data. The results are fetched afterwards through the
        /// SaleReport filter actions, which all render SaleReportPartial.
        /// </summary>
        public ActionResult SaleReport()
        {
            ViewBag.docTypes = sale_service.listOfDocument_Type();
            ViewBag.Customer = customer_service.listOfAllCustomers();
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.payTypes = sale_service.listOfPayment_Status();
            return View();
        }
        public ActionResult SaleReportToday_Yesterday()
        {
            var x = invoice_service.SaleReportByTodayAndPreviousDay();
            return PartialView("SaleReportPartial", x);
        }
        public ActionResult SaleReportByUser(string str)
        {
            var x = invoice_service.saleReportByusername(str);
            return PartialView("SaleReportPartial", x);
        }
        /// <summary>
        /// Resolves the serial number to its invoice, then renders a partial that takes a single
        /// Invoice rather than a list. Any exception, including a serial with no match, makes the
        /// action return null, which MVC turns into an empty response.
        /// </summary>
        public ActionResult SaleReportBySerial(string str)
        {
            try
            {
                var x = sale_service.find_serial_number_by_serial_number(str);
                var invoice = invoice_service.find_invoice(x.Invoice_Id);
                return PartialView("SaleReportPartialInvoiceObject", invoice);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public ActionResult SaleReportByInvoice(string invoiceId)
        {
            var x = invoice_service.saleReportByInvoice(invoiceId);
            return PartialView("SaleReportPartial", x);
        }
        public ActionResult SaleReportByDocType(int docTypeId)
        {
            var x = invoice_service.saleReportByDocType(docTypeId);
            return PartialView("SaleReportPartial", x);
        }
        public ActionResult SaleReportByPayType(int payTypeId)
        {
            var x = invoice_service.saleReportByPayType(payTypeId);
            return PartialView("SaleReportPartial", x);
        }
        /// <summary>
        /// Both strings are converted with AppUtils.strToDateTime before the query, so they must be
        /// in the format that helper accepts.
        /// </summary>
        public ActionResult SaleReportByDate(string dateFrom, string dateTo)
        {
            DateTime from = AppUtils.strToDateTime(dateFrom);
            DateTime to = AppUtils.strToDateTime(dateTo);
            var x = invoice_service.saleReportByDate(from, to);
            return PartialView("SaleReportPartial", x);
        }
        /// <summary>
        /// Returns the same today-and-previous-day data as SaleReportToday_Yesterday, so the page
        /// has results on first load.
        /// </summary>
        public ActionResult SaleReportOnLoad(int id)
        {
            var x = invoice_service.SaleReportByTodayAndPreviousDay();
            return PartialView("SaleReportPartial", x);
        }


        /// <summary>
        /// Unlike SaleReport, this page also gets the full purchase order list as its model, along
        /// with the priority and status dropdown data.
        /// </summary>
        public ActionResult PurchaseOrderReport()
        {
            ViewBag.payPriority = purchase_service.listOfPaymentPiriority();
            ViewBag.payStatus = purchase_service.listOfPurchaseOrderStatus();
            return View(purchase_service.listOfPurchaseOrder());
        }
        public ActionResult PurchaseReportToday_Yesterday()
        {
            var x = purchase_service.PurchaseReportByTodayAndPreviousDay();
            return PartialView("PurchaseReportPartial", x);
        }
        public ActionResult purchaseReportByPayPriority(int id)
        {
            var lst = service.poByPayPriority(id);

            return PartialView("PurchaseReportPartial", lst);
        }
        public ActionResult purchaseReportByPayStatus(int id)
        {
            var lst = service.poByPayStatus(id);

            return PartialView("PurchaseReportPartial", lst);
        }
        /// <summary>
        /// PurchaseReportPartial takes a list, so the single order found by number is wrapped in a
        /// one-item list. If the lookup returns null, the list holds one null element.
        /// </summary>
        public ActionResult purchaseReportByNumber(int id)
        {
            var lst = new List<Purchase_Order>();
            var x = service.poBynumber(id);
            lst.Add(x);
            return PartialView("PurchaseReportPartial", lst);
        }
        /// <summary>
        /// Unlike the sale date filter, the raw date strings go unparsed to the service, which
        /// handles the conversion itself.
        /// </summary>
        public ActionResult purchaseReportByDate(string fromDate, string toDAte)
        {
            var lst = service.poByDate(fromDate, toDAte);
            return PartialView("PurchaseReportPartial", lst);
        }

        /// <summary>
        /// The model is the credit sale customers from the last month. Customer type and document
        /// type lists come from the purchase report service, while the customer list comes from the
        /// customer service.
        /// </summary>
        public ActionResult CreditSaleReport()
        {
            ViewBag.Customer_Type = service.customerTypes();
            ViewBag.docTypes = service.listOfDocTypes();
            ViewBag.Customer = customer_service.listOfAllCustomers();
            IEnumerable<Customer> customerList = service.creditSale_last_one_month();
            return View(customerList);

        }
        /// <summary>
        /// Only POST requests reach this action. It passes all three filter strings straight to the
        /// service and renders the same partial as the single-filter credit actions.
        /// </summary>
        [HttpPost]
        public ActionResult creditSalesRecord(string docType, string customerType, string dateLimit)
        {
            IEnumerable<Customer> customerList = service.creditSaleRecord(docType, customerType, dateLimit);
            return PartialView("CreditSalesRecordPartial", customerList);
        }
        public ActionResult CreditReportByDocType(int docTypeId)
        {
            IEnumerable<Customer> customerList = service.creditSaleRecordByDocType(docTypeId);
            return PartialView("CreditSalesRecordPartial", customerList);
        }
        public ActionResult CreditReportByCustomerType(int customerTypeId)
        {
            IEnumerable<Customer> customerList = service.creditSaleRecordByCustomerType(customerTypeId);
            return PartialView("CreditSalesRecordPartial", customerList);
        }

        /// <summary>
        /// The initial model is the full invoice list from the sale invoice service, and the
        /// filters below replace it with Data_Report_Partial_View.
        /// </summary>
        public ActionResult Data_Report()
        {
            ViewBag.docTypes = sale_service.listOfDocument_Type();
            ViewBag.payTypes = sale_service.listOfPayment_Status();
            return View(sale_invoice_service.listOfInvoices());
        }
        public ActionResult DataReportByDate(string dateFrom, string dateTo)
        {
            DateTime from = AppUtils.strToDateTime(dateFrom);
            DateTime to = AppUtils.strToDateTime(dateTo);
            var x = invoice_service.DataReportByDate(from, to);
            return PartialView("Data_Report_Partial_View", x);
        }
        /// <summary>
        /// Returns the sold products list to a separate SKU partial, from which a product can then
        /// be chosen for DataReportBySKU.
        /// </summary>
        public ActionResult DataReportBySKUDropdown(int id)
        {
            var x = service.soldProducts();
            return PartialView("Data_Report_Sku_Report", x);
        }
        public ActionResult DataReportBySKU(string str)
        {
            var x = invoice_service.dataReportBysku(str);
            return PartialView("Data_Report_Partial_View", x);
        }
        public ActionResult DataReportByCustomerDetails(string str)
        {
            var x = invoice_service.dataReportByCustomer(str);
            return PartialView("Data_Report_Partial_View", x);
        }
        public ActionResult DataReportByDocType(int docTypeId)
        {
            var x = invoice_service.DataReportByDocType(docTypeId);
            return PartialView("Data_Report_Partial_View", x);
        }
        public ActionResult DataReportByPayType(int payTypeId)
        {
            var x = invoice_service.dataReportByPayType(payTypeId);
            return PartialView("Data_Report_Partial_View", x);
        }
        /// <summary>
        /// Combines every data report filter in one query. Because order_id, doc_id and payment_id
        /// are non-nullable ints, a request that leaves one of them out fails model binding instead
        /// of reaching the service.
        /// </summary>
        public ActionResult Search_Filter(int order_id, int doc_id, string sku_id, string customer_id, int payment_id, string start_date_id, string end_date_id)
        {
            var data_values = invoice_service.generic_queries(order_id, doc_id, sku_id, customer_id, payment_id, start_date_id, end_date_id);
            return PartialView("Data_Report_Partial_View", data_values);
        }
        /// <summary>
        /// Uses the View(viewName, masterName) overload, so "Sale" is the master or layout name,
        /// not a controller.
        /// </summary>
        public ActionResult Edit_Sale_Click_Report(int invoice_id)
        {
            return View("Edit_Sale", "Sale");
        }

        /// <summary>
        /// Builds the same ViewBag as the print actions except the configuration settings and
        /// invoice history. It renders the view that matches this action's name with the invoice's
        /// sale lines.
        /// </summary>
        [HttpGet]
        public ActionResult dd(int id)
        {
            Invoice x = invoice_service.find_invoice(id);
            ViewBag.Customer = customer_service.listOfAllCustomers();
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.Document_Type = sale_service.listOfDocument_Type();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status();
            ViewBag.invoice_number = x.Invoice_Number;
            ViewBag.invoice = x;

            var sale_list = invoice_service.find_invoice_sale(id);

            return View(sale_list);
        }
    }
}
