/*
 * Lists, adds, finds and deactivates sale invoices through a private context. Added invoices
 * persist only on save, while deactivation commits immediately.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using eSalesPro.Utils;

namespace eSalesPro.Services
{
    public class SaleInvoiceServices
    {
        Database1Entities db = new Database1Entities();
        public List<Sale_Invoice> listOfInvoices()
        {
            List<Sale_Invoice> sale_invoice = db.Sale_Invoice.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return sale_invoice;
        }
        public void add_sale_invoice(Sale_Invoice obj)
        {
            db.Sale_Invoice.Add(obj);
        }
        public Sale_Invoice find_invoice(int id)
        {
            return db.Sale_Invoice.Find(id);
        }
        /// <summary>
        /// Sets Is_Active to zero on every Sale_Invoice whose Invoice_ID equals id and on the Sale
        /// each one points to. It saves after each row, which also flushes any pending adds from
        /// this instance.
        /// </summary>
        public void deactivate_saleinvoice_by_invoice(int id)
        {
            List<Sale_Invoice> sale_invoices = db.Sale_Invoice.Where(x => x.Invoice_ID == id).ToList();
            foreach (var obj in sale_invoices) // Loop through List with foreach
            {
                obj.Is_Active = AppConstants.AppConstant.zeroValue;
                obj.Sale.Is_Active = AppConstants.AppConstant.zeroValue;
                db.SaveChanges();
            }
        }
        public void save()
        {
            db.SaveChanges();
        }
    }
}
