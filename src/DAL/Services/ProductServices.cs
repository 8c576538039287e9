/*
 * Reads and stages product, category, quantity and warehouse data through one data context that
 * each instance creates for itself. The add methods only queue entities in that context, so
 * nothing is written until save() is called on the same instance. remove_product_warehouse is the
 * exception: it saves straight away, and that save also commits any adds queued before it. Lookups
 * by id use Find and return null when no row has that key.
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
    public class ProductServices
    {
        /// <summary>
        /// Every method on this instance shares this context, so entities queued by the add methods
        /// wait here until save().
        /// </summary>
        Database1Entities db = new Database1Entities();

        public List<Product_Categories> listOfCategories()
        {
            return db.Product_Categories.Where((x => x.Is_Active == AppConstant.Active)).ToList();
               
        }

        public void addCategory(Product_Categories obj)
        {
            db.Product_Categories.Add(obj);
        }

        public void addQuantity(Quantity obj)
        {
            db.Quantities.Add(obj);
        }
        
        public List<Product> listOfProducts()
        {
            return db.Products.Where((x => x.Is_Active == AppConstant.Active)).ToList();
        }

        public List<Product> listOfProductsCodeWise(string ch)
        {
            // AsEnumerable loads every product into memory, so this filter runs in C#, where
            // Contains is ordinal and case-sensitive. Checking ch as given, upper-cased and
            // lower-cased matches labels in a single case: "abc" finds "ABC12". Mixed case does
            // not match: "aBC" does not find "Abc". ch, and every product's Custom_Label_ and
            // Barcode, must be non-null. Rows pass when Is_Active differs from zeroValue, which is
            // a different test from the one listOfProducts uses.
            return db.Products.AsEnumerable().Where(x => (x.Custom_Label_.Contains(ch) || x.Custom_Label_.Contains(ch.ToUpper()) || x.Custom_Label_.Contains(ch.ToLower()) || x.Barcode.Contains(ch) || x.Barcode.Contains(ch.ToUpper()) || x.Barcode.Contains(ch.ToLower())) && x.Is_Active != AppConstant.zeroValue).ToList();
        }

        public List<Product> listOfProductsCodeWisePurchases(string ch)
        {
            // Runs the same filter as listOfProductsCodeWise, so both methods return the same
            // products.
            return db.Products.AsEnumerable().Where(x => (x.Custom_Label_.Contains(ch) || x.Custom_Label_.Contains(ch.ToUpper()) || x.Custom_Label_.Contains(ch.ToLower()) || x.Barcode.Contains(ch) || x.Barcode.Contains(ch.ToUpper()) || x.Barcode.Contains(ch.ToLower())) && x.Is_Active != AppConstant.zeroValue).ToList();
        }

        public void addProduct(Product obj)
        {
            db.Products.Add(obj);
        }

         public List<Warehouse> listOfWarehouses()
        {
            return db.Warehouses.Where((x => x.Is_active == AppConstant.Active)).ToList();
        }

         public Product find(int id)
        {
            return db.Products.Find(id);
        }

         public Product_Categories find_product_category(int id)
         {
             return db.Product_Categories.Find(id);
         }

         public Product find_name(string name)
         {
             // Returns the first product whose label equals name, or null if none does.
             return db.Products.Where(x => x.Custom_Label_ == name ).FirstOrDefault();
         }

         public Quantity findQuantity(int id)
         {
             return db.Quantities.Find(id);
         }

         /// <summary>
         /// The product must exist: a null from Find makes the next line throw.
         /// </summary>
         public bool checkQuantityAvailabe(double amount, int proID)
         {
             Product prod = db.Products.Find(proID);
             double quantity=prod.Quantity.Quantity1;
             // The requested amount may equal the stock. With stock 5, an amount of 5 returns true
             // and 5.5 returns false.
             if (amount > quantity)
             {
                 
                 return false;
             }
             return true;
            
         }

         public bool serial_number_exist(string serial)
         {
             // Loads every matching row only to test the count. Any single match returns true.
             List<Serial_Number_Table> serials = db.Serial_Number_Table.Where(x => x.Serial_Number == serial).ToList();
             if (serials.Count > 0)
                 return true;
             else
                 return false;
         }
         public bool serial_number_exist_PO(string serial)
         {
             List<Serial_Number_Purchase_Table> serials = db.Serial_Number_Purchase_Table.Where(x => x.Serial_Number == serial).ToList();
             if (serials.Count > 0)
                 return true;
             else
                 return false;
         }

         public Warehouse findWarehouse(int id)
         {
             return db.Warehouses.Find(id);
         }

         public List<Product_At_Warehouse> list_product_warehouse_by_pId(int id)
         {
             return db.Product_At_Warehouse.Where(x => x.Product_Id == id).ToList();
         }

         public void addWarehouse(Warehouse obj)
         {
                 db.Warehouses.Add(obj);
         }

         public void addProductWarehouse(Product_At_Warehouse obj)
         {
             db.Product_At_Warehouse.Add(obj);
         }

         public void remove_product_warehouse(int id)
         {
             // Removes every warehouse link for the product. Saving here also commits any other
             // changes pending on this context.
             List<Product_At_Warehouse> list = db.Product_At_Warehouse.Where(x => x.Product_Id == id).ToList();
             foreach (Product_At_Warehouse p in list)
             {
                 db.Product_At_Warehouse.Remove(p);
             }
             db.SaveChanges();
         }
         
         public void save()
         {
             db.SaveChanges();
         }
    }
}
