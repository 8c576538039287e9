/*
 * Handles sign-in, sign-out and the printable views for invoices and purchase orders. A successful
 * Login stores the username and the user's address in session state, and SessionLogin later reads
 * that stored username to check a password again. The two print actions carry the SessionManagment
 * attribute and fill ViewBag from several service objects before rendering. Logout and
 * ResetSession both end the session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using eSalesPro.Models;
using eSalesPro.Services;
using eSalesPro.SessionManagement;


namespace eSalesPro.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Each controller instance creates its own set of service objects.
        /// </summary>
        private UserServices service = new UserServices();
        private InvoiceServices invoice_service = new InvoiceServices();
        private CustomerServices customer_service = new CustomerServices();
        private SaleServices sale_service = new SaleServices();
        private PurchaseServices purchase_service = new PurchaseServices();
        private ConfigServices config_service = new ConfigServices();

        public ActionResult Login()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Login(FormCollection collection)
        {
            string username = collection["username"];
            string password = collection["password"];
            // Status 1 means the credentials matched, and obj then holds the User.
            LoginServices login = service.checkLogin(username, password);

            if (login.status == 1)
            {
                // Later requests and SessionLogin read the username from the session.
                Session["username"] = username;
                User user = (User)login.obj;
                // The user's address is stored under the "company_name" key.
                Session["company_name"] = user.address;

                return RedirectToAction("Index", "User");
            }
            else
            {
                // Any status other than 1 goes back to Home/Index with no error message.
                return RedirectToAction("Index", "Home");
            }


        }
        /// <summary>
        /// Checks a password against the username already in the session and returns checkLogin's
        /// status code unchanged from either branch.
        /// </summary>
        public int SessionLogin(string pass)
        {
            string username = Convert.ToString(Session["username"]);
            LoginServices login = service.checkLogin(username, pass);
            if (login.status == 1)
            {
                return login.status;
            }
            else
            {
                return login.status;
            }
        }
        public ActionResult Index()
        {
            
            return View();
        }

        [SessionManagment]
        public ActionResult Print_Document(int id)
        {
            Invoice invoice = invoice_service.find_invoice(id);

            ViewBag.Customer = customer_service.listOfAllCustomers();
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.Document_Type = sale_service.listOfDocument_Type();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status();
            // The view takes the invoice number and the full invoice from ViewBag, and gets the
            // list of sale lines as its model.
            ViewBag.invoice_number = invoice.Invoice_Number;
            ViewBag.config = config_service.List_Config_Settings();
            ViewBag.invoice = invoice;
            ViewBag.invoiceList = invoice_service.find_invoice_then_list_history(id);
            List<Sale_Invoice> sale_invoice = invoice_service.find_invoice_sale(id);

            return View(sale_invoice);
        }

        [SessionManagment]
        public ActionResult Print_Purchase_Order(int id)
        {
            Purchase_Order purchase_order = purchase_service.find_purchase_order(id);
            ViewBag.config = config_service.List_Config_Settings();
            ViewBag.po_sale_invoice = purchase_service.find_po_sale_invoice(id);
            return View(purchase_order);
        }
        public void ResetSession()
        {
            // Unlike Logout, this returns no response body or redirect.
            Session.Abandon();
        }
        public ActionResult Logout()
        {
            Session.Abandon();
            return RedirectToAction("Index", "Home");
        }

    }
}
