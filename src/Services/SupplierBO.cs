/*
 * Handles Supplier rows through a private Entity Framework context; add, save and find all act on
 * that context, so changes from add persist only after save.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class SupplierBO
    {
        Database1Entities db = new Database1Entities();

        public void add(Supplier supplier)
        {
            db.Suppliers.Add(supplier);
        }

        public void save()
        {
            // Commits all changes tracked by this context, including edits to suppliers returned
            // by find.
            db.SaveChanges();
        }

        public Supplier find(int id)
        {
            var supplier = db.Suppliers.Find(id);
            return supplier;
        }
       
        public List<Supplier> listOfAllSupplier()
        {
            var supplierList = db.Suppliers.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return supplierList;
        }
    }
}
