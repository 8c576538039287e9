/*
 * Adds, finds and lists suppliers through one private context. add only stages a row, which save
 * then writes.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class SupplierServices
    {
        eSalesPro.Models.Database1Entities db = new eSalesPro.Models.Database1Entities();
        public void add(eSalesPro.Models.Supplier supplier)
        {
            db.Suppliers.Add(supplier);
        }
        public void save()
        {
            db.SaveChanges();
        }
        /// <summary>
        /// Returns the supplier whether active or not, or null for an unknown id.
        /// listOfAllSupplier, by contrast, keeps only active suppliers.
        /// </summary>
        public eSalesPro.Models.Supplier find(int id)
        {
            eSalesPro.Models.Supplier res = db.Suppliers.Find(id);
            return res;
        }
        public List<Supplier> listOfAllSupplier()
        {
            List<Supplier> suppliers = db.Suppliers.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return suppliers;
        }
    }
}
