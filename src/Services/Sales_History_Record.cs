/*
 * Flat record of one sale: ids, customer, payment type and status, net, VAT and gross amounts,
 * date, and attached transaction rows.
 */
using System;
using System.Collections.Generic;
using System.Web;
using eSalesPro.Models;

namespace eSalesPro.Services {
    public class Sales_History_Record {
        public int id { get; set; }
        public string order_id { get; set; }
        public string customer_name { get; set; }
        public string payment_type { get; set; }
        public string payment_status { get; set; }
        public decimal net { get; set; }
        public decimal vat { get; set; }
        public decimal gross { get; set; }
        public DateTime date { get; set; }
        /// <summary>
        /// A public field rather than a property, left null until assigned.
        /// </summary>
        public List<Sale_Transaction_History> edit_sale_list;
    }
}
