/*
 * Serves the product screens of the sales app. It lists, creates, edits and soft-deletes products,
 * manages categories and warehouses, and answers small AJAX-style requests used when building
 * invoice and purchase-order rows. All persistence goes through the productServices instance: new
 * entities are added and then saved, and edits change entities returned by its find methods before
 * calling save(). Product creation runs in a fixed order. The Quantity row is saved first, then
 * the Product that points to it, then one Product_At_Warehouse row per posted warehouse pointing
 * to the product. Deletes only set Is_Active to AppConstant.zeroValue and stamp the update time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;
using eSalesPro.Models;
using eSalesPro.Services;
using eSalesPro.AppConstants;
using eSalesPro.Utils;
using System.IO;
using System.Diagnostics;
using eSalesPro.SessionManagement;
using System.Data.Entity.Validation;

namespace eSalesPro.Controllers
{
    [SessionManagment]
    public class ProductController : Controller
    {
        /// <summary>
        /// Edits below change objects returned by productServices and then call
        /// productServices.save(), so the lookup and the save must go through this same instance.
        /// </summary>
        ProductServices productServices = new ProductServices();
        SupplierServices supplier_service = new SupplierServices();
        CompanyServices company_service = new CompanyServices();
        ConfigServices config_service = new ConfigServices();


        /// <summary>
        /// Puts suppliers, categories, warehouses and the active config into ViewBag, and passes
        /// every product from listOfProducts as the model.
        /// </summary>
        public ActionResult List()
        {
            ViewBag.Suppliers = supplier_service.listOfAllSupplier();

            ViewBag.Categories = productServices.listOfCategories();
            ViewBag.Warehouses = productServices.listOfWarehouses();
            ViewBag.config = config_service.find(AppConstant.Active);

            return View(productServices.listOfProducts());
        }
        /// <summary>
        /// Uses the same product list as List but sets no ViewBag lookups.
        /// </summary>
        public ActionResult Export_Product_List()
        {
            return View(productServices.listOfProducts());
        }

        /// <summary>
        /// Builds a product from the posted form in three saved stages. If a later stage throws,
        /// the rows saved by earlier stages are already persisted.
        /// </summary>
        public ActionResult Create(FormCollection collection, HttpPostedFileBase file)
        {
            try
            {
                Product p = new Product();
                Quantity q = new Quantity();

                // Quantities come from the form keys inner, outer and total_quantity. For a new
                // product, total_quantity is stored as is, unlike Edit, which adds to it.
                q.Inner_Quantity = AppUtils.strToInt(collection["inner"]);
                q.Outer_Quantity = AppUtils.strToInt(collection["outer"]);
                q.Quantity1 =AppUtils.strToInt(collection["total_quantity"]);
                
                q.Created_at = AppUtils.getCurrentTime();
                q.Updated_at = q.Created_at;
                q.Is_Active = AppConstant.Active;

                // The Quantity row is saved before the product is built, and q.Id is then copied
                // into p.Quantity_Id.
                productServices.addQuantity(q);
                productServices.save();

                // image_bytes stays null when no file is posted. Otherwise exactly ContentLength
                // bytes are read from the upload stream.
                byte[] image_bytes = null;
                if (file != null)
                {
                    BinaryReader reader = new BinaryReader(file.InputStream);
                    image_bytes = reader.ReadBytes(file.ContentLength);
                }
                p.Image = image_bytes;

                p.Custom_Label_ = collection["sku"];
                p.Item_Title = collection["item_title"];


                p.Price_Normal = AppUtils.strToDouble(collection["normal_price"]);
                p.Normal_VAT = AppUtils.strToDouble(collection["normal_vat"]);

                p.Price_Trade = AppUtils.strToDouble(collection["trade_price"]);
                p.Trade_VAT = AppUtils.strToDouble(collection["trade_vat"]);

                p.Price_Premium = AppUtils.strToDouble(collection["premium_price"]);
                p.Premium_VAT = AppUtils.strToDouble(collection["premium_vat"]);

                p.Price_Others =AppUtils.strToDouble(collection["other_price"]);
                p.Other_VAT = AppUtils.strToDouble(collection["other_vat"]);
                p.Warn_Level = AppUtils.strToInt(collection["warn_level"]);
                p.Barcode = collection["barcode_code"];
                p.Image_Path = "jhsdfjdhkjdf";
                p.Cost_Price = AppUtils.strToDouble(collection["cost_price"]);
                p.Cost_VAT = AppUtils.strToDouble(collection["cost_vat"]);
                p.Courier_Type = collection["courier_type"];
                p.Tax_Type = collection["tax_type"];
                p.Note = collection["notes"];
                p.Is_Active = AppConstant.Active;
                p.Created_at = AppUtils.getCurrentTime();
                p.Updated_at = p.Created_at;
                

                
                p.Supplier_Code = collection["supplier_code"];
                // The supplier_name and cat_name form fields are parsed as integer Ids, not stored
                // as text.
                p.Supplier_Id = AppUtils.strToInt(collection["supplier_name"]);
                p.Quantity_Id = q.Id;
                p.Category_Id = AppUtils.strToInt(collection["cat_name"]);


                // The product is saved here so that p.Id can be written into each warehouse row
                // below.
                productServices.addProduct(p);
                productServices.save();


                // Warehouse Ids and quantities arrive as two comma-separated lists paired by
                // position. For example, "3,5" and "10,2" give warehouse 3 with 10 and warehouse 5
                // with 2. The quantity list needs at least as many entries as the name list, and
                // nothing is added when either field is missing.
                string warehouse_names = collection["ware_house_name"];
                string warehouse_quantities = collection["ware_house_qty"];
                if (warehouse_names != null && warehouse_quantities != null)
                {
                    string[] names = warehouse_names.Split(',');
                    string[] quantities = warehouse_quantities.Split(',');
                    for (int i = 0; i < names.Length; i++)
                    {
                        Product_At_Warehouse pw = new Product_At_Warehouse();
                        pw.Product_Id = p.Id;
                        pw.Warehouse_Id = AppUtils.strToInt(names[i]);
                        pw.Warehouse_Qty = AppUtils.strToDecimal(quantities[i]);
                        pw.Created_At = p.Created_at;
                        productServices.addProductWarehouse(pw);
                        // Each warehouse row is saved on its own inside the loop, so rows written
                        // before a failure stay stored.
                        productServices.save();
                    }
                }

                return RedirectToAction("List");
            }
            catch (DbEntityValidationException dbEx)
            {
                // Only entity validation failures are caught. Each failing property is written to
                // the trace, and the view is returned with no model; other exceptions propagate.
                foreach (var validationErrors in dbEx.EntityValidationErrors)
                {
                    foreach (var validationError in validationErrors.ValidationErrors)
                    {
                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",
                                                validationErrors.Entry.Entity.GetType().FullName,
                                                validationError.PropertyName,
                                                validationError.ErrorMessage);
                    }
                }

                return View();
            }


        }
        /// <summary>
        /// Loads the product plus the same lookups as List, and adds the product's current
        /// warehouse rows in ViewBag.P_W_lists for the edit partial.
        /// </summary>
        [HttpGet]
        public ActionResult Edit(int id)
        {
            Product p = productServices.find(id);
            ViewBag.Suppliers = supplier_service.listOfAllSupplier();
            ViewBag.Categories = productServices.listOfCategories();
            ViewBag.Warehouses = productServices.listOfWarehouses();
            ViewBag.P_W_lists = productServices.list_product_warehouse_by_pId(id);

            return PartialView("Edit_Products", p);
        }

        /// <summary>
        /// Edit adds to stock rather than replacing it, and rebuilds the product's warehouse rows
        /// from the form.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(int id, FormCollection collection, HttpPostedFileBase file)
        {
            try
            {
                // Existing warehouse rows for this product are removed first. The loop at the end
                // re-adds only what the form posts, so the form must send the full set.
                productServices.remove_product_warehouse(id);

                Product p = productServices.find(id);
                Quantity q = productServices.findQuantity(p.Quantity_Id);

                // The previous total is read before q.Quantity1 is reassigned below.
                double previous_quantity = p.Quantity.Quantity1;
                // total_quantity is parsed as an integer and widened to double, so any fractional
                // part is not kept.
                double added_quantity = AppUtils.strToInt(collection["total_quantity"]);

                q.Inner_Quantity = AppUtils.strToInt(collection["inner"]);
                q.Outer_Quantity = AppUtils.strToInt(collection["outer"]);

                // The posted value is an increment. With a stored total of 20 and a posted 5, the
                // new total is 25.
                q.Quantity1 = added_quantity + previous_quantity;

                q.Updated_at = AppUtils.getCurrentTime();
                q.Is_Active = AppConstant.Active;

                
                // This save stores the quantity changes before the product fields are updated.
                productServices.save();


                byte[] image_bytes = null;
                if (file != null)
                {
                    BinaryReader reader = new BinaryReader(file.InputStream);
                    image_bytes = reader.ReadBytes(file.ContentLength);
                }
                // The ?? keeps the stored image when no file is uploaded, whereas Create stores
                // null in that case.
                p.Image = image_bytes ?? p.Image;
                p.Custom_Label_ = collection["sku"];
                p.Item_Title = collection["item_title"];


                p.Price_Normal = AppUtils.strToDouble(collection["normal_price"]);
                p.Normal_VAT = AppUtils.strToDouble(collection["normal_vat"]);

                p.Price_Trade =AppUtils.strToDouble(collection["trade_price"]);
                p.Trade_VAT = AppUtils.strToDouble(collection["trade_vat"]);

                p.Price_Premium =AppUtils.strToDouble(collection["premium_price"]);
                p.Premium_VAT = AppUtils.strToDouble(collection["premium_vat"]);

                p.Price_Others =AppUtils.strToDouble(collection["other_price"]);
                p.Other_VAT = AppUtils.strToDouble(collection["other_vat"]);
                p.Warn_Level =AppUtils.strToInt(collection["warn_level"]);
                p.Barcode = collection["barcode"];
                p.Image_Path = "jhsdfjdhkjdf";
                p.Cost_Price =AppUtils.strToDouble(collection["cost_price"]);
                p.Cost_VAT =AppUtils.strToDouble( collection["cost_vat"]);
                p.Courier_Type = collection["courier_type"];
                p.Tax_Type = collection["tax_type"];
                p.Note = collection["notes"];
                p.Supplier_Code = collection["supplier_code"];
                p.Is_Active = AppConstant.Active;                
                p.Updated_at = AppUtils.getCurrentTime();
                p.Supplier_Id =AppUtils.strToInt(collection["supplier_name"]);
                p.Category_Id = AppUtils.strToInt(collection["cat_name"]);
                // q was fetched with p.Quantity_Id, so this writes back the same Id.
                p.Quantity_Id = q.Id;


                productServices.save();


                // Uses the same comma-separated pairing as Create: the quantity list needs at
                // least as many entries as the name list.
                string warehouse_names = collection["ware_house_name"];
                string warehouse_quantities = collection["ware_house_qty"];
                if (warehouse_names != null && warehouse_quantities != null)
                {
                    string[] names = warehouse_names.Split(',');
                    string[] quantities = warehouse_quantities.Split(',');
                    for (int i = 0; i < names.Length; i++)
                    {
                        Product_At_Warehouse pw = new Product_At_Warehouse();
                        pw.Product_Id = p.Id;
                        pw.Warehouse_Id = AppUtils.strToInt(names[i]);
                        pw.Warehouse_Qty = AppUtils.strToDecimal(quantities[i]);
                        // Rebuilt warehouse rows take the product's original creation time, not
                        // the time of this edit.
                        pw.Created_At = p.Created_at;
                        productServices.addProductWarehouse(pw);
                        productServices.save();
                    }
                }

                return RedirectToAction("List");
            }
            catch (DbEntityValidationException dbEx)
            {
                // Logs validation errors to the trace and returns the view without a model, as in
                // Create.
                foreach (var validationErrors in dbEx.EntityValidationErrors)
                {
                    foreach (var validationError in validationErrors.ValidationErrors)
                    {
                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",
                                                validationErrors.Entry.Entity.GetType().FullName,
                                                validationError.PropertyName,
                                                validationError.ErrorMessage);
                    }
                }

                return View();
            }
        }
        /// <summary>
        /// Soft delete: the product row stays and only its active flag and update time change. A
        /// missing id makes p null and the property assignment throws.
        /// </summary>
        public ActionResult Delete(int id) {
            Product p = productServices.find(id);

            p.Updated_at = AppUtils.getCurrentTime();
            p.Is_Active = AppConstant.zeroValue;
            productServices.save();
            return RedirectToAction("List", "Product");
        }


        #region product_category
        /// <summary>
        /// Creates an active category with the given name and returns the refreshed category list
        /// as the categories partial.
        /// </summary>
        public ActionResult addCategory(string name)
        {
            Product_Categories pCategory = new Product_Categories();
            pCategory.Type = name;
            pCategory.Created_at = AppUtils.getCurrentTime();
            pCategory.Updated_at = pCategory.Created_at;
            pCategory.Is_Active = AppConstant.Active;

            productServices.addCategory(pCategory);
            productServices.save();
            List<Product_Categories> c = productServices.listOfCategories();
            return PartialView("categories", c);
        }

        /// <summary>
        /// Returns the edit partial for one category, loaded by id.
        /// </summary>
        public ActionResult edit_product_Category(int id) {

            Product_Categories pc = productServices.find_product_category(id);
            return PartialView("Edit_Category_Partial_View",pc);

        }

        /// <summary>
        /// Renames the category and stamps Updated_at; the active flag is left unchanged.
        /// </summary>
        public ActionResult edit_product_Category_submit(int id,string category_name_edit)
        {
            Product_Categories pc = productServices.find_product_category(id);
            pc.Type = category_name_edit;
            pc.Updated_at = AppUtils.getCurrentTime();
            productServices.save();



            return RedirectToAction("List_Product_Categories");
        }

        public ActionResult List_Product_Categories()
        {

            return View(productServices.listOfCategories());
        }

        /// <summary>
        /// Soft-deletes a category by clearing its active flag. The row remains and can still be
        /// loaded by id.
        /// </summary>
        public ActionResult Delete_Category(int id) {
            Product_Categories pc = productServices.find_product_category(id);
            pc.Is_Active = AppConstant.zeroValue;
            pc.Updated_at = AppUtils.getCurrentTime();
            productServices.save();
            return RedirectToAction("List_Product_Categories");
        }
        #endregion

        #region Warehouse

        /// <summary>
        /// Shows the warehouse list as the model of the AddWarehouse view, which the POST below
        /// redirects back to.
        /// </summary>
        public ActionResult AddWarehouse()
        {
            return View(productServices.listOfWarehouses());
        }

        /// <summary>
        /// Creates a warehouse from the posted shelf, name and address. Quantity is set to -1 here
        /// and again on every edit.
        /// </summary>
        [HttpPost]
        public ActionResult AddWarehouse(FormCollection collection)
        {
            Warehouse w = new Warehouse();

            w.shelf_number = collection["shelf"];
            w.Name = collection["name"];
            w.Address = collection["address"];
            w.Quantity = -1;

            // Timestamps here come from getCurrentUtcTime, while Delete_Warehouse uses
            // getCurrentTime.
            w.Created_at = AppUtils.getCurrentUtcTime();
            w.Update_at = w.Created_at;
            w.Is_active = AppConstant.Active;


            productServices.addWarehouse(w);
            productServices.save();

            return RedirectToAction("AddWarehouse");
        }

        [HttpGet]
        public ActionResult Edit_Warehouse(int id)
        {
            Warehouse wh = productServices.findWarehouse(id);
            return PartialView("Edit_Warehouse",wh);
        
        }
        /// <summary>
        /// Empty or missing shelf and address values are stored as "N/A", while name is copied as
        /// posted. Is_active is set back to Active, so saving an edit re-activates a soft-deleted
        /// warehouse.
        /// </summary>
        [HttpPost]
        public ActionResult Edit_Warehouse(int id, FormCollection collection)
        {
            try
            {
                Warehouse wh = productServices.findWarehouse(id);
                if (AppUtils.isNullorEmpty(collection["shelf"]))
                {
                    wh.shelf_number = "N/A";
                }
                else {
                    wh.shelf_number = collection["shelf"];
                }

                if (AppUtils.isNullorEmpty(collection["address"]))
                {
                    wh.Address = "N/A";
                }
                else {
                    wh.Address = collection["address"];
                }
                wh.Name = collection["name"];
                // Quantity is overwritten with -1 on every edit, discarding any value changed by
                // TransferStock.
                wh.Quantity = -1;

                wh.Update_at = AppUtils.getCurrentUtcTime();
                wh.Is_active = AppConstant.Active;


                productServices.save();
                return RedirectToAction("AddWarehouse");
            }
            catch (DbEntityValidationException dbEx)
            {
                foreach (var validationErrors in dbEx.EntityValidationErrors)
                {
                    foreach (var validationError in validationErrors.ValidationErrors)
                    {
                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",
                                                validationErrors.Entry.Entity.GetType().FullName,
                                                validationError.PropertyName,
                                                validationError.ErrorMessage);
                    }
                }

                // Logs validation errors to the trace and returns the view without a model.
                return View();
            }
        }

        /// <summary>
        /// Soft-deletes the warehouse, then returns the refreshed warehouse list as a partial so
        /// the page can replace its table.
        /// </summary>
        [HttpGet]
        public ActionResult Delete_Warehouse(int id) {
            Warehouse wh = productServices.findWarehouse(id);
            wh.Is_active = AppConstant.zeroValue;
            wh.Update_at = AppUtils.getCurrentTime();
            productServices.save();

            List<Warehouse> warehouseLists = productServices.listOfWarehouses();
            return PartialView("Updated_Warehouse_List", warehouseLists);
        }
        /// <summary>
        /// Moves quantity between two Warehouse rows' Quantity fields and saves both in one call.
        /// For example, from at 10, to at 2 and quantity 4 give 6 and 6.
        /// </summary>
        public void TransferStock(int from, int to, int quantity)
        {
            Warehouse f = productServices.findWarehouse(from);
            Warehouse t = productServices.findWarehouse(to);
            f.Quantity =f.Quantity - quantity;
            t.Quantity =t.Quantity + quantity;
            productServices.save();
        }
        #endregion

        public ActionResult Stock_Taking_List()
        {
            return View();
        }
        /// <summary>
        /// Passes the full product list; no stock filtering happens in this action.
        /// </summary>
        public ActionResult Low_Stock_List()
        {
            return View(productServices.listOfProducts());
        }

        public ActionResult Customer_List()
        {
            return View();
        }

        public ActionResult New_Invoice()
        {


            return View();
        }

        /// <summary>
        /// Suppliers are placed in ViewBag.Supplier (singular), unlike the Suppliers key used by
        /// List and Edit.
        /// </summary>
        public ActionResult New_Purchase_Order()
        {
            ViewBag.Supplier = supplier_service.listOfAllSupplier();
            return View();
        }

        public ActionResult Price_Checker()
        {

            return View();
        }
        /// <summary>
        /// Returns the product picker partial. A code-wise lookup runs only when ch is non-empty
        /// and flag is 0. For example, ch "AB" with flag 0 uses listOfProductsCodeWise("AB"), while
        /// flag 1 returns every product whatever ch holds. SR and counte are passed to the view
        /// unchanged as ViewBag.Serial and ViewBag.ID.
        /// </summary>
        public ActionResult GetProducts(string ch, int counte, int SR, int flag)
        {
            ViewBag.Serial = SR;

            List<Product> p = new List<Product>();

            if (!AppUtils.isNullorEmpty(ch) && flag == 0)
            {
                p = productServices.listOfProductsCodeWise(ch);
            }
            else
            {
                p = productServices.listOfProducts();
            }


            ViewBag.ID = counte;




            return PartialView("codeWiseProducts", p);
        }

        /// <summary>
        /// Because the action returns a bool, MVC writes it to the response as the text True or
        /// False.
        /// </summary>
        public bool QuantityCheck(double quantity, int productId)
        {

            return productServices.checkQuantityAvailabe(quantity, productId);
        }

        /// <summary>
        /// Returns the result of serial_number_exist for the given value as True or False text.
        /// </summary>
        public bool Check_Serial_Number(string SR_Value)
        {

            return productServices.serial_number_exist(SR_Value);
        }

        /// <summary>
        /// Same as Check_Serial_Number but calls serial_number_exist_PO.
        /// </summary>
        public bool Check_Serial_Number_PO(string SR_Value)
        {

            return productServices.serial_number_exist_PO(SR_Value);
        }

        /// <summary>
        /// Renders one new line-item row. The counter, serial number, document type and
        /// VAT-exclusion flag are passed through ViewBag for the NewRow partial to use.
        /// </summary>
        public PartialViewResult AddNewRow(int counter, int serialkisser, int doc_type, int exclude_vat)
        {
            ViewBag.serialNumber = serialkisser;
            ViewBag.count = counter;
            ViewBag.doc_type = doc_type;
            ViewBag.exclude = exclude_vat;
            

            return PartialView("NewRow");
        }


        /// <summary>
        /// Lists warehouse rows for a fixed product id instead of one taken from the request.
        /// </summary>
        public ActionResult testing_p_w() {

            return View(productServices.list_product_warehouse_by_pId(16));
        }
    }
}
