/*
 * Test fixtures: each helper opens its own context and then saves or posts. Warehouse and Product
 * read the new row back by the name or code they posted, so callers can use its Id.
 */
using System;
using System.Linq;
using System.Net.Http;
using eSalesPro.Models;

namespace eSalesPro.Tests
{
    // Rows that no handler of this program creates (companies, suppliers), put in as a try would, and
    // products and warehouses made through the site's own forms.
    public static class Data
    {
        /// <summary>
        /// Each call opens a new context, so reads made after a post see the stored rows rather
        /// than entities that an older context still tracks.
        /// </summary>
        public static Database1Entities Db()
        {
            return new Database1Entities();
        }

        public static Supplier Supplier(decimal credit_limit = 1000)
        {
            var db = Db();
            var company = db.Companies.Add(new Company { Name = Site.Unique("Company"), Is_Active = 1 });
            var supplier = db.Suppliers.Add(new Supplier
            {
                Name = Site.Unique("Supplier"), Company = company, Is_Active = 1, Credit = 0, Balance = 0, Credit_Limit = credit_limit,
                Created_at = DateTime.Now, Updated_at = DateTime.Now
            });
            // One save inserts both rows, and because the supplier points at the company object,
            // EF fills in its foreign key.
            db.SaveChanges();
            return supplier;
        }

        public static Warehouse Warehouse(Site site)
        {
            var name = Site.Unique("Warehouse");
            site.Post("/Product/AddWarehouse", "name", name, "shelf", "S1", "address", "Road 1");
            return Db().Warehouses.Single(w => w.Name == name);
        }

        public static Product Product(Site site, Supplier supplier, int quantity, int category = 1, params Warehouse[] stock)
        {
            // The barcode is "B" plus this upper-cased code, which the barcode search test relies
            // on, and the lookup below matches Custom_Label_ to the code.
            var sku = Site.Unique("SKU").ToUpper();
            var form = Site.Form("sku", sku, "item_title", "Title " + sku, "barcode_code", "B" + sku, "supplier_name", supplier.Id.ToString(), "cat_name", category.ToString(),
                "normal_price", "10", "normal_vat", "2", "total_quantity", quantity.ToString(), "warn_level", "5", "inner", "1", "outer", "1");
            foreach (var w in stock)
            {
                // Each warehouse adds one ware_house_name and one ware_house_qty field under
                // repeated names, always with quantity 4.
                form.Add(new StringContent(w.Id.ToString()), "ware_house_name");
                form.Add(new StringContent("4"), "ware_house_qty");
            }
            site.Post("/Product/Create", form);
            return Db().Products.Single(p => p.Custom_Label_ == sku);
        }

        // Runs a check while a table is empty: the table is set aside and an empty copy stands in for it.
        public static void WithEmpty(string table, Action check)
        {
            var db = Db().Database;
            // LIKE with INCLUDING ALL copies columns, defaults, constraints and indexes, so the
            // empty copy stands in for the original, and the finally block restores the original
            // even when the check fails.
            db.ExecuteSqlCommand("ALTER TABLE \"" + table + "\" RENAME TO \"" + table + "_kept\"; CREATE TABLE \"" + table + "\" (LIKE \"" + table + "_kept\" INCLUDING ALL)");
            try { check(); }
            finally { db.ExecuteSqlCommand("DROP TABLE \"" + table + "\"; ALTER TABLE \"" + table + "_kept\" RENAME TO \"" + table + "\""); }
        }
    }
}
