/*
 * Serves the shop configuration pages. One action lists the stored Config_Settings rows, and two
 * POST actions build or update a row from posted form fields plus an optional uploaded image. Both
 * POST actions set every field before calling save on the controller's ConfigServices instance,
 * then redirect back to the list. If save fails validation, the errors are traced per property and
 * the action's own view is returned. The create and edit forms post under different keys, so each
 * form must keep its own field names.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Mvc;
using eSalesPro.Services;
using eSalesPro.Models;
using eSalesPro.SessionManagement;
using System.Data.Entity.Validation;
using System.Diagnostics;
using eSalesPro.Utils;
using System.Runtime;

namespace eSalesPro.Controllers
{
    [SessionManagment]
    public class ConfigController : Controller
    {
        /// <summary>
        /// MVC creates a new controller for each request by default, so these service objects live
        /// only for that one request.
        /// </summary>
        CustomerServices customer_service = new CustomerServices();
        ConfigServices config_service = new ConfigServices();

        public ActionResult Config_Settings()
        {
            List<Config_Settings> list = config_service.List_Config_Settings();
            return View(list);
        }

        /// <summary>
        /// Turns off ASP.NET request validation for this action, so posted fields that contain
        /// markup, such as terms and conditions text, reach the action instead of raising an error.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult Create_Config(FormCollection collection, HttpPostedFileBase c_file)
        {
            try
            {
                Config_Settings config = new Config_Settings();

                byte[] imageData = null;
                // If no file is posted, imageData stays null and the new row is saved with no
                // image.
                if (c_file != null)
                {
                    BinaryReader binaryReader = new BinaryReader(c_file.InputStream);

                    // ReadBytes returns at most ContentLength bytes, and fewer if the stream ends
                    // early.
                    imageData = binaryReader.ReadBytes(c_file.ContentLength);
                }
                config.Image = imageData; 
                config.Shop_No = collection["c_shop_no"];
                config.Street_Name = collection["c_street_name"];
                config.City = collection["c_city"];
                config.PostCode = collection["c_postcode"];
                config.Phone_No = collection["c_phone_no"];
                config.Office = collection["c_office"];
                config.Mobile = collection["c_mobile"];
                config.Fax = collection["c_fax"];
                config.Website = collection["c_website"];
                config.Email = collection["c_email"];
                config.Password = collection["c_password"];
                config.Host_Name = collection["host_name"];
                config.Terms_Condition = collection["c_terms_condition"];
                config.Terms_Condition_Item_Sale = collection["c_terms_condition_item_sale"];
                config.Company_Number = collection["c_company_number"];
                config.Vat_Number = collection["c_vat_number"];
                // Card_Percentage is stored as the raw posted string, while the numeric fields
                // below go through AppUtils.strToInt.
                config.Card_Percentage = collection["c_card_percentage"];
                config.Vat_Percentage = AppUtils.strToInt(collection["c_vat_percentage"]);
                // An unchecked checkbox is not posted, so its key yields null here and the stored
                // value is whatever strToInt returns for null.
                config.Exclude_Vat = AppUtils.strToInt(collection["excludeVatCreate"]);
                config.Sold_History = AppUtils.strToInt(collection["sold_history_checkbox"]);
                config.Show_Details = AppUtils.strToInt(collection["show_details"]);
                // The two timestamps come from separate getCurrentTime calls, so they may differ
                // slightly.
                config.Created_at = AppUtils.getCurrentTime();
                config.Updated_at = AppUtils.getCurrentTime();

                // A DbEntityValidationException raised by these calls lands in the catch below.
                // Any other exception is not caught here.
                config_service.Add(config);
                config_service.save();

                return RedirectToAction("Config_Settings");
            }
            catch (DbEntityValidationException ex)
            {
                // Each failing entity and property is written to the trace listeners, and no error
                // text is passed to the view.
                foreach (DbEntityValidationResult entityValidationErrors in ex.EntityValidationErrors)
                {

                    foreach (DbValidationError validationError in entityValidationErrors.ValidationErrors)
                    {

                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",

                            entityValidationErrors.Entry.Entity.GetType().FullName,

                            validationError.PropertyName,

                            validationError.ErrorMessage);

                    }

                }

                // With no view name given, View() renders the view named after the action,
                // Create_Config, and passes it no model.
                return View();
            }
        }

        [ValidateInput(false)]
        [HttpPost]
        public ActionResult Edit_Config(int id, FormCollection collection , HttpPostedFileBase file)
        {
            try
            {
                // If find returns null for an unknown id, the first assignment below throws a
                // NullReferenceException, which the validation catch does not handle.
                Config_Settings config = config_service.find(id);

                byte[] imageData = null;
                if (file != null)
                {
                    BinaryReader binaryReader = new BinaryReader(file.InputStream);

                    imageData = binaryReader.ReadBytes(file.ContentLength);
                }
                // Keeps the stored image when no file is posted. For example, an edit with no
                // upload leaves imageData null, so Image is unchanged, whereas create would store
                // null.
                config.Image = imageData ?? config.Image; 
                // The edit form keys drop the c_ prefix used by create; host_name is the only key
                // the two forms share.
                config.Shop_No = collection["shop_no"];
                config.Street_Name = collection["street_name"];
                config.City = collection["city"];
                config.PostCode = collection["postcode"];
                config.Phone_No = collection["phone_no"];
                config.Office = collection["office"];
                config.Mobile = collection["mobile"];
                config.Fax = collection["fax"];
                config.Website = collection["website"];
                config.Email = collection["email"];
                config.Password = collection["password"];
                config.Host_Name = collection["host_name"];
                config.Terms_Condition = collection["terms_condition"];
                config.Terms_Condition_Item_Sale = collection["terms_condition_item_sale"];
                config.Company_Number = collection["company_number"];
                config.Vat_Number = collection["vat_number"];
                config.Card_Percentage = collection["card_percentage"];
                config.Vat_Percentage = AppUtils.strToInt(collection["vat_percentage"]);
                // The flag keys here carry an Edit suffix, so they stay distinct from the create
                // form's checkboxes.
                config.Exclude_Vat = AppUtils.strToInt(collection["excludeVatEdit"]);
                config.Sold_History = AppUtils.strToInt(collection["sold_history_checkbox_Edit"]);
                config.Show_Details = AppUtils.strToInt(collection["show_details_Edit"]);
                // Created_at is left untouched; only Updated_at is refreshed.
                config.Updated_at = AppUtils.getCurrentTime();

                // No Add call is made here; save alone persists the changes made to the row
                // returned by find.
                config_service.save();

                return RedirectToAction("Config_Settings");
            }

            catch (DbEntityValidationException ex)
            {
                foreach (DbEntityValidationResult entityValidationErrors in ex.EntityValidationErrors)
                {

                    foreach (DbValidationError validationError in entityValidationErrors.ValidationErrors)
                    {

                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",

                            entityValidationErrors.Entry.Entity.GetType().FullName,

                            validationError.PropertyName,

                            validationError.ErrorMessage);

                    }

                }

                // Renders the Edit_Config view with no model.
                return View();
            }
        }

        public ActionResult TESTING()
        {
            return View();
        }

        public ActionResult TESTING2()
        {
            // Both customer lists go through ViewBag rather than a model, so the view must read
            // them as ViewBag.Customer_Type and ViewBag.Customer.
            ViewBag.Customer_Type = customer_service.listOfAllCustomer_Type();
            ViewBag.Customer = customer_service.listOfAllCustomers();

            return View();
        }
    }
}
