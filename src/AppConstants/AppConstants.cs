/*
 * Application-wide status codes, document prefixes, fixed strings and base URLs, kept as public
 * static fields of one class. They are ordinary static fields rather than const, so an assignment
 * anywhere changes the value every reader sees for the rest of the application domain.
 */
using System;
using System.Web;

namespace eSalesPro.AppConstants
{
    public class AppConstant
    {
        public static int Active = 1;
        public static int newInvoiceCounter = 0; 
        public static int clear = 2;
        public static int pending = -1;
        public static int zeroValue = 0; 
        
        public static int Payment_Status_Paid = 1;
        public static int PO_Status_Unsent = 1;

        public static int payment_method_none_value = 8;
        public static int payment_status_none_value = 9;

        public static String invoice_format = "INV-";
        public static String purchase_order_format = "PO-";
        public static String quote_format = "QUO-";
        public static String item_sale_format = "IS-";
        public static String empty_string = "";
        
        /// <summary>
        /// Matches the text that bool.ToString() gives for true, so it can be compared against a
        /// flag that has been turned into a string.
        /// </summary>
        public static String true_string = "True";

        public static String base_url_client_testing = "http://testing.example";
        public static String base_url_sheikh = "http://devsite.example";
        public static String base_url_local = "http://localhost:7331";
        public static String base_url_client_live = "http://www.shopsite.example";
        
    }
}
