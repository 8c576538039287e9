/*
 * Handles the purchase-order screens: creating, viewing, printing, editing, listing drafts and
 * soft-deleting orders, plus small partial views that fill the order form's product rows. The
 * display actions load one Purchase_Order, put the lookup lists and that order into ViewBag, and
 * pass its PO_Sale_Invoice link rows as the model. Create_Purchase reads the posted form and saves
 * the order first, so its Id exists before each product row, link row and serial-number record is
 * written. It then writes a Purchase_Log and, for unpaid non-draft orders, moves the amount left
 * onto the supplier's balance. Edit_Purchase_Order reverses the order's previous amount left from
 * the supplier, applies the new one, and updates received quantities row by row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;

using System.Diagnostics;

using eSalesPro.Utils;
using eSalesPro.Services;
using eSalesPro.Models;
using eSalesPro.AppConstants;
using eSalesPro.SessionManagement;


namespace eSalesPro.Controllers
{
    /// <summary>
    /// Being on the class, this attribute applies to every action below.
    /// </summary>
    [SessionManagment]
    public class PurchaseController : Controller
    {
        /// <summary>
        /// Each service is created with the controller instance, and the create and edit actions
        /// call save() on particular services in sequence, so moving a change to a different
        /// service changes which save() call it rides on.
        /// </summary>
        private CustomerServices customer_service = new CustomerServices();
        private SupplierServices supplier_services = new SupplierServices();
        private CompanyServices company_services = new CompanyServices();
        private SaleServices sale_service = new SaleServices();
        private InvoiceServices invoice_service = new InvoiceServices();
        private PurchaseServices purchase_service = new PurchaseServices();
        private ProductServices productServices = new ProductServices();
        private ConfigServices config_service = new ConfigServices();


        /// <summary>
        /// Builds the same ViewBag as View_Purchase_Order; only the rendered view differs, and
        /// config comes from List_Config_Settings rather than find(Active).
        /// </summary>
        public ActionResult Print_Purchase_Order(int id)
        {


            Purchase_Order purchase = purchase_service.find_purchase_order(id);
            ViewBag.Supplier = supplier_services.listOfAllSupplier();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status_Purchase();
            ViewBag.PO_Status = purchase_service.listOfPurchaseOrderStatus();
            ViewBag.purchase_number = purchase_service.PurchaseNumberMaxId();
            ViewBag.Payment_Piriority = purchase_service.listOfPaymentPiriority();
            // Overwrites the PurchaseNumberMaxId value set above, so the view receives this
            // order's stored number.
            ViewBag.purchase_number = purchase.Purchase_Number;
            ViewBag.purchase = purchase;
            ViewBag.config = config_service.List_Config_Settings();

            // The model is the order's link rows; each one reaches its Purchase_Order_Product, as
            // the edit loop further down relies on.
            List<PO_Sale_Invoice> po_sale_invoices = purchase_service.find_po_sale_invoice(id);


            return View(po_sale_invoices);
        }



        /// <summary>
        /// Read-only view of a saved order, and the page Create_Purchase redirects to after a
        /// non-draft save.
        /// </summary>
        [HttpGet]
        public ActionResult View_Purchase_Order(int id)
        {
            Purchase_Order purchase = purchase_service.find_purchase_order(id);
            ViewBag.Supplier = supplier_services.listOfAllSupplier();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status_Purchase();
            ViewBag.PO_Status = purchase_service.listOfPurchaseOrderStatus();
            ViewBag.purchase_number = purchase_service.PurchaseNumberMaxId();
            ViewBag.Payment_Piriority = purchase_service.listOfPaymentPiriority();
            ViewBag.purchase_number = purchase.Purchase_Number;
            ViewBag.purchase = purchase;
            ViewBag.config = config_service.List_Config_Settings();

            List<PO_Sale_Invoice> po_sale_invoices = purchase_service.find_po_sale_invoice(id);


            // Replaces the config set above with the result of the same call.
            ViewBag.config = config_service.List_Config_Settings();
            return View(po_sale_invoices);
        }


        /// <summary>
        /// Expects numbered per-row form fields (suffix 1, 2, ...) alongside order-level hidden
        /// totals. Saves happen in a fixed order: order, then per row product, link row and
        /// serials, then the log and supplier.
        /// </summary>
        [HttpPost]
        public ActionResult Create_Purchase(FormCollection collection, HttpPostedFileBase file)
        {
            try
            {
                // The row loop below runs from 1 to inv_cnt + 1, so a posted count of 3 reads rows
                // 1 to 4; rows with an empty description are not persisted.
                int inv_cnt = AppUtils.strToInt(collection["products_row_counts"]);


                string submitTemp = collection["SubmitionType"];
                int draft = 0;


                // The uploaded invoice image is read whole into memory, ContentLength bytes; with
                // no file the order's image stays null.
                Byte[] imageData = null;
                if (file != null)
                {
                    BinaryReader b = new BinaryReader(file.InputStream);
                    imageData = b.ReadBytes(file.ContentLength);
                }

                int po_status_id_hidden = AppUtils.strToInt(collection["po_status_id"]);

                decimal left_amount = AppUtils.strToDecimal(collection["left_amount_hidden"]);

                Purchase_Order purchase_order = new Purchase_Order();


                purchase_order.Purchase_Number = collection["purchase_number"];

                // The numeric form is taken from the raw digits before the prefix is added, e.g.
                // "42" gives 42 here and the stored number becomes purchase_order_format + "42".
                purchase_order.Purchase_Number_Max = AppUtils.strToDecimal(purchase_order.Purchase_Number);


                purchase_order.Purchase_Number = AppConstant.purchase_order_format + purchase_order.Purchase_Number;

                purchase_order.PO_Invoice_Number = collection["purchase_invoice_no"];


                purchase_order.Image_Invoice = imageData;


                purchase_order.Payment_Method_Id = AppUtils.strToInt(collection["payment_method_id"]);

                purchase_order.User_Id = 1;

                purchase_order.Supplier_Id = AppUtils.strToInt(collection["supplier_IDD"]);



                purchase_order.Supplier_Notes = collection["supplier_notes"];

                purchase_order.Private_Notes = collection["private_notes"];



                purchase_order.Sub_Total = AppUtils.strToDecimal(collection["order_sub_total_hidden"]);
                purchase_order.VAT = AppUtils.strToDecimal(collection["order_vat_hidden"]);
                purchase_order.Total = AppUtils.strToDecimal(collection["order_total_hidden"]);

                purchase_order.Payment_Status_Id = AppUtils.strToInt(collection["payment_status_id"]);

                purchase_order.Amount_Left = left_amount;
                purchase_order.Amount_Paid = AppUtils.strToDecimal(collection["amount_paid_hidden"]);

                purchase_order.Payment_Piriority_Id = AppUtils.strToInt(collection["payment_piriority_id"]);



                purchase_order.PO_Status_Id = po_status_id_hidden;

                // draft stays 0 unless the submit value is exactly "Draft"; the draft != 1 check
                // further down picks between the posting path and the draft path.
                if (submitTemp == "Draft")
                {
                    draft = AppConstant.Active;
                    // Only the saved status is forced to Unsent; po_status_id_hidden keeps the
                    // posted value, and the row loop below branches on that posted value.
                    purchase_order.PO_Status_Id = AppConstant.PO_Status_Unsent;
                }

                purchase_order.Draft = draft;


                purchase_order.is_Active = AppConstant.Active;

                purchase_order.Created_at = AppUtils.getCurrentTime();

                purchase_order.Updated_at = purchase_order.Created_at;


                // The order is saved before any row so its generated Id can be copied into the
                // link rows, serial records and log.
                purchase_service.addPurchaseOrder(purchase_order);

                purchase_service.save();




                // Each iteration builds a product row and a link row from the fields with this
                // loopCounter suffix.
                for (int loopCounter = 1; loopCounter <= inv_cnt + 1; loopCounter++)
                {
                    Purchase_Order_Product product_oder = new Purchase_Order_Product();


                    PO_Sale_Invoice po_sale_invoice = new PO_Sale_Invoice();




                    int product_id = AppUtils.strToInt(collection["invoice_product_id" + loopCounter]);
                    int qty = AppUtils.strToInt(collection["invoice_quantity" + loopCounter]);
                    string description = collection["invoice_description" + loopCounter];



                    product_oder.Code = collection["yoyoyoyoyoyoyoy" + loopCounter];



                    product_oder.Description = description;

                    product_oder.Supplier_Id = AppUtils.strToInt(collection["supplier_IDD"]);
                    product_oder.Supplier_Code = collection["supplier_code" + loopCounter];

                    product_oder.Quantity = qty;

                    product_oder.Price = AppUtils.strToDecimal(collection["invoice_price" + loopCounter]);

                    product_oder.Price_VAT = AppUtils.strToDecimal(collection["invoice_price_vat" + loopCounter]);

                    product_oder.Total = AppUtils.strToDecimal(collection["invoice_total" + loopCounter]);

                    product_oder.Total_VAT = AppUtils.strToDecimal(collection["invoice_total_vat" + loopCounter]);

                    product_oder.Received_Total = AppUtils.strToDecimal(collection["received_total" + loopCounter]);




                    product_oder.Product_Id = product_id;
                    product_oder.is_Active = AppConstant.Active;
                    product_oder.Created_at = AppUtils.getCurrentTime();
                    product_oder.Updated_at = product_oder.Created_at;
                    // Posted status Unsent or 2 zeroes the received quantity and the order's
                    // received totals; status 3 takes them from the form; any other status leaves
                    // them unset. The order-level totals are reassigned on every row with the same
                    // form values.
                    if (po_status_id_hidden == AppConstant.PO_Status_Unsent || po_status_id_hidden==2)
                    {
                        product_oder.Quantity_Received = 0;
                        purchase_order.Received_Sub_Total = 0;
                        purchase_order.Received_Total_VAT = 0;
                        purchase_order.Received_Total = 0;
                        
                    }
                    else if (po_status_id_hidden == 3)
                    {
                        product_oder.Quantity_Received = AppUtils.strToDecimal(collection["invoice_receieved_quantity" + loopCounter]);

                        purchase_order.Received_Sub_Total = AppUtils.strToDecimal(collection["received_sub_total_hidden"]);
                        purchase_order.Received_Total_VAT = AppUtils.strToDecimal(collection["received_vat_hidden"]);
                        purchase_order.Received_Total = AppUtils.strToDecimal(collection["received_total_hidden"]);
                        
                    }
                  

                    // Blank rows are skipped here; the product is saved before the link row is
                    // built so product_oder.Id is filled in.
                    if (description != null && description != "")
                    {
                        purchase_service.addPurchaseProduct(product_oder);
                        purchase_service.save();
                    }

                    po_sale_invoice.Purchase_Order_Product_ID = product_oder.Id;

                    po_sale_invoice.Purchase_Order_Invoice_ID = purchase_order.Id;
                    po_sale_invoice.is_Active = product_oder.is_Active;
                    po_sale_invoice.Created_at = product_oder.Created_at;
                    po_sale_invoice.Updated_at = product_oder.Created_at;
                    // The link row is added under the same description check as its product, so
                    // both exist or neither does.
                    if (description != null && description != "")
                    {
                        purchase_service.add_po_sale_invoice(po_sale_invoice);
                        purchase_service.save();
                    }
                    // Serial numbers are carried inside the description text. For "Drive (Serial
                    // No.A1)(Serial No.B2)" with qty 2, the split gives ["Drive ", "A1)", "B2)"]
                    // and the loop stores "A1" and "B2"; it stops at qty or at the last piece,
                    // whichever comes first.
                    if (AppUtils.strToInt(collection["serial_number_value_input_checkbox" + loopCounter]) == AppConstants.AppConstant.Active)
                    {
                        string[] serials = description.Split(new[] { "(Serial No." }, StringSplitOptions.None);
                        for (int serialLoopCounter = 1; serialLoopCounter <= qty && serialLoopCounter < serials.Length; serialLoopCounter++)
                        {
                            Serial_Number_Purchase_Table serial_number_purchase_table = new Serial_Number_Purchase_Table();
                            serial_number_purchase_table.Serial_Number = serials[serialLoopCounter].Split(new[] { ')' })[0];
                            // Each serial record points at the order, product row and link row
                            // saved earlier in this iteration, and is saved on its own.
                            serial_number_purchase_table.PO_Id = purchase_order.Id;
                            serial_number_purchase_table.PO_Product_Id = product_oder.Id;
                            serial_number_purchase_table.PO_Sale_Invoice_Id = po_sale_invoice.Id;
                            serial_number_purchase_table.Purchase_Number = purchase_order.Purchase_Number;
                            serial_number_purchase_table.Is_Active = AppConstants.AppConstant.Active;
                            serial_number_purchase_table.Created_At = purchase_order.Created_at;
                            serial_number_purchase_table.Updated_At = serial_number_purchase_table.Created_At;
                            sale_service.addSerialNumberPurchase(serial_number_purchase_table);
                            sale_service.save();
                            
                        }
                    }



                }



                // Log defaults: zero credit and debit, status clear, due date equal to the
                // creation time. Paid and draft orders keep these values.
                Purchase_Log purchase_logs = new Purchase_Log();
                purchase_logs.Supplier_ID = purchase_order.Supplier_Id;
                purchase_logs.Is_Active = AppConstants.AppConstant.Active;
                purchase_logs.Total_Amount = purchase_order.Total;
                purchase_logs.Purchase_Order_ID = purchase_order.Id;
                purchase_logs.Created_at = purchase_order.Created_at;
                purchase_logs.Updated_at = purchase_order.Updated_at;
                purchase_logs.Payment_Type_ID = purchase_order.Payment_Status_Id;
                purchase_logs.Payment_Piriority_ID = purchase_order.Payment_Piriority_Id;
                purchase_logs.Custom_Date = purchase_order.Created_at;
                purchase_logs.Credit = AppConstants.AppConstant.zeroValue;
                purchase_logs.Debit = AppConstants.AppConstant.zeroValue;
                purchase_logs.Status = AppConstants.AppConstant.clear;
                // Non-draft path: for an unpaid order the due date follows the priority, 2 adds 1
                // day, 3 adds 7, 4 adds 30, and 5 uses the posted customDate, falling back to the
                // creation time when it does not parse.
                if (draft != 1)
                {
                    Supplier temp_supplier = supplier_services.find(purchase_order.Supplier_Id);
                    decimal credit_amount = 0;
                    DateTime customDate = purchase_order.Created_at;
                  
                    if ( (purchase_order.Payment_Status_Id != AppConstant.Payment_Status_Paid ))
                    {
                        if (purchase_order.Payment_Piriority_Id == 2)
                        {
                            customDate = purchase_logs.Created_at.AddDays(1);
                        }
                        else if (purchase_order.Payment_Piriority_Id == 3)
                        {
                            customDate = purchase_logs.Created_at.AddDays(7);
                        }
                        else if (purchase_order.Payment_Piriority_Id == 4)
                        {
                            customDate = purchase_logs.Created_at.AddDays(30);
                        }
                        else if (purchase_order.Payment_Piriority_Id == 5)
                        {
                            customDate = DateTime.TryParse(collection["customDate"], out DateTime given) ? given : customDate;
                       
                        }
                        // The posted amount left is added to the supplier's Credit and Balance and
                        // taken off Credit_Limit; with 250 left, Credit 100, Balance 100 and limit
                        // 1000, the results are 350, 350 and 750. The log records the same 250 as
                        // pending credit.
                        credit_amount = left_amount;

                        temp_supplier.Credit = credit_amount + temp_supplier.Credit;
                        temp_supplier.Credit_Limit = temp_supplier.Credit_Limit - credit_amount;
                        temp_supplier.Balance = temp_supplier.Balance + credit_amount;
                        temp_supplier.Updated_at = purchase_order.Created_at;

                        purchase_logs.Credit = credit_amount;
                        purchase_logs.Debit = AppConstants.AppConstant.zeroValue;
                        purchase_logs.Status = AppConstants.AppConstant.pending;
                        purchase_logs.Custom_Date = customDate;

                    }


                    // The log is saved through purchase_service and the supplier changes through
                    // supplier_services; redirects to the new order's view.
                    purchase_service.add_Purchase_Log(purchase_logs);
                    purchase_service.save();
                    supplier_services.save();

                    return RedirectToAction("View_Purchase_Order",new { id = purchase_order.Id});
                }
                else
                {
                    // Draft path: the log keeps its defaults, the supplier is not touched, and the
                    // user is sent to the draft list.
                    purchase_service.add_Purchase_Log(purchase_logs);
                    purchase_service.save();
                    return RedirectToAction("List_Draft");
                }

            }
            catch (System.Data.Entity.Validation.DbEntityValidationException dbEx)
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

                return View();
            }

        }


        /// <summary>
        /// Empty create form; purchase_number here is the value from PurchaseNumberMaxId, used as
        /// the next number to offer.
        /// </summary>
        public ActionResult New_Purchase_Order()
        {
            ViewBag.Supplier = supplier_services.listOfAllSupplier();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status_Purchase();
            ViewBag.PO_Status = purchase_service.listOfPurchaseOrderStatus();
            ViewBag.purchase_number = purchase_service.PurchaseNumberMaxId();
            ViewBag.Payment_Piriority = purchase_service.listOfPaymentPiriority();
            ViewBag.config = config_service.find(AppConstants.AppConstant.Active);

            return View();
        }


        /// <summary>
        /// Loads the same data as View_Purchase_Order, with config taken from find(Active).
        /// </summary>
        public ActionResult Edit_Purchase_Order(int id)
        {

            Purchase_Order purchase = purchase_service.find_purchase_order(id);

            ViewBag.Supplier = supplier_services.listOfAllSupplier();
            ViewBag.Payment_Method = sale_service.listOfPayment_Method();
            ViewBag.Payment_Status = sale_service.listOfPayment_Status_Purchase();
            ViewBag.PO_Status = purchase_service.listOfPurchaseOrderStatus();
            ViewBag.purchase_number = purchase_service.PurchaseNumberMaxId();
            ViewBag.Payment_Piriority = purchase_service.listOfPaymentPiriority();
            ViewBag.purchase_number = purchase.Purchase_Number;
            ViewBag.purchase = purchase;
            ViewBag.config = config_service.find(AppConstants.AppConstant.Active);


            List<PO_Sale_Invoice> po_sale_invoices = purchase_service.find_po_sale_invoice(id);


            return View(po_sale_invoices);
        }

        /// <summary>
        /// Updates an existing order in place and reconciles the supplier against the amount left
        /// that was stored before this edit.
        /// </summary>
        [HttpPost]
        public ActionResult Edit_Purchase_Order(int id, FormCollection collection, HttpPostedFileBase file)
        {
            Byte[] imageData = null;
            if (file != null)
            {
                BinaryReader b = new BinaryReader(file.InputStream);
                imageData = b.ReadBytes(file.ContentLength);
            }

            int po_status_id_hidden = AppUtils.strToInt(collection["po_status_id"]);
            int paymentStatus = AppUtils.strToInt(collection["payment_status_value_after_disabled"]);
            string paymentStatusString = invoice_service.payment_status_id_to_name(paymentStatus);
            decimal left_amount = AppUtils.strToDecimal(collection["left_amount_hidden"]);
            decimal amount_paid = AppUtils.strToDecimal(collection["amount_paid_hidden"]);

            // The supplier is looked up by the order's current Supplier_Id before that field is
            // overwritten from the form, so the balance changes below apply to this supplier.
            Purchase_Order purchase_order_edit = purchase_service.find_purchase_order(id);

            Supplier supplier_temp = supplier_services.find(purchase_order_edit.Supplier_Id);

            // The previous draft flag and amount left are kept before the overwrite so the
            // reconciliation can reverse the old amount.
            int draftTemp = purchase_order_edit.Draft;
            decimal left_amount_temp = purchase_order_edit.Amount_Left;

           

            purchase_order_edit.Amount_Left = left_amount;
            purchase_order_edit.Amount_Paid = amount_paid;

            // Without a new upload the stored image is kept.
            purchase_order_edit.Image_Invoice = imageData ?? purchase_order_edit.Image_Invoice;
            purchase_order_edit.Payment_Method_Id = AppUtils.strToInt(collection["payment_method_id"]);
            purchase_order_edit.User_Id = 1;

            purchase_order_edit.Supplier_Id = AppUtils.strToInt(collection["supplier_IDD"]);
            purchase_order_edit.Supplier_Notes = collection["supplier_notes"];
            purchase_order_edit.Private_Notes = collection["private_notes"];

            purchase_order_edit.Sub_Total = AppUtils.strToDecimal(collection["order_sub_total_hidden"]);
            purchase_order_edit.VAT = AppUtils.strToDecimal(collection["order_vat_hidden"]);
            purchase_order_edit.Total = AppUtils.strToDecimal(collection["order_total_hidden"]);

            purchase_order_edit.Payment_Status_Id = AppUtils.strToInt(collection["payment_status_id"]);

            purchase_order_edit.Payment_Piriority_Id = AppUtils.strToInt(collection["payment_piriority_id"]);

            purchase_order_edit.PO_Status_Id = po_status_id_hidden;
            // Saving through this edit always clears the draft flag, so an edited draft becomes a
            // regular order.
            purchase_order_edit.Draft = AppConstant.zeroValue;

            purchase_order_edit.Updated_at = AppUtils.getCurrentTime();





            // Reuses the order's first log instead of adding one; First() throws when the order
            // has no log. Create_Purchase adds one log per order on both of its paths.
            Purchase_Log purchase_logs = purchase_order_edit.Purchase_Log.First();
            purchase_logs.Supplier_ID = purchase_order_edit.Supplier_Id;
            purchase_logs.Is_Active = AppConstants.AppConstant.Active;
            purchase_logs.Total_Amount = purchase_order_edit.Total;
            purchase_logs.Purchase_Order_ID = purchase_order_edit.Id;
            purchase_logs.Created_at = purchase_order_edit.Created_at;
            purchase_logs.Updated_at = purchase_order_edit.Updated_at;
            purchase_logs.Payment_Type_ID = purchase_order_edit.Payment_Status_Id;
            purchase_logs.Payment_Piriority_ID = purchase_order_edit.Payment_Piriority_Id;
            purchase_logs.Custom_Date = purchase_order_edit.Created_at;
            purchase_logs.Credit = AppConstants.AppConstant.zeroValue;
            purchase_logs.Debit = AppConstants.AppConstant.zeroValue;
            purchase_logs.Status = AppConstants.AppConstant.clear;

           


            // For a previously posted order the old amount is swapped for the new one: Balance
            // 350, old 250, new 100 gives Balance 200, Credit_Limit 750 + 250 − 100 = 900, and
            // Credit set to 200. A former draft only adds the new amount, because its old amount
            // was never posted.
            if (purchase_order_edit.Payment_Status_Id == 2 && draftTemp == 0)
            {
                supplier_temp.Balance = supplier_temp.Balance - left_amount_temp + left_amount;
                supplier_temp.Credit_Limit = supplier_temp.Credit_Limit + left_amount_temp - left_amount;
                supplier_temp.Credit = supplier_temp.Balance;
            }
            else if (purchase_order_edit.Payment_Status_Id == 2 && draftTemp == 1)
            {
                supplier_temp.Balance = supplier_temp.Balance + left_amount;
                supplier_temp.Credit_Limit = supplier_temp.Credit_Limit - left_amount;
                supplier_temp.Credit =   supplier_temp.Balance;
            }
            else if (purchase_order_edit.Payment_Status_Id == AppConstant.Payment_Status_Paid && draftTemp == 0)
            {
                supplier_temp.Balance = supplier_temp.Balance - left_amount_temp;
                supplier_temp.Credit_Limit = supplier_temp.Credit_Limit + left_amount_temp;
            }

            
            // Same priority-to-due-date rules as Create_Purchase, counted from the log's
            // Created_at, which was set to the order's creation time above.
            DateTime customDate = purchase_order_edit.Created_at;
            if ((purchase_order_edit.Payment_Status_Id != AppConstant.Payment_Status_Paid))
            {
                if (purchase_order_edit.Payment_Piriority_Id == 2)
                {
                   
                    customDate = purchase_logs.Created_at.AddDays(1);
                }
                else if (purchase_order_edit.Payment_Piriority_Id == 3)
                {
                    customDate = purchase_logs.Created_at.AddDays(7);
                }
                else if (purchase_order_edit.Payment_Piriority_Id == 4)
                {
                    customDate = purchase_logs.Created_at.AddDays(30);
                }
                else if (purchase_order_edit.Payment_Piriority_Id == 5)
                {
                    customDate = DateTime.TryParse(collection["customDate"], out DateTime given) ? given : customDate;
             
                }
                

                purchase_logs.Credit = left_amount;
                purchase_logs.Debit = AppConstants.AppConstant.zeroValue;
                purchase_logs.Status = AppConstants.AppConstant.pending;
                purchase_logs.Custom_Date = customDate;
                

            }
            else
            {
               
                // For a paid order, Credit is brought in line with Balance.
                supplier_temp.Credit = supplier_temp.Balance;
              
            }


            // The supplier is saved first, then the order and its log.
            supplier_services.save();
            purchase_service.save();

            // Walks the existing link rows, matching the Nth row in enumeration order to form
            // fields with suffix N; the edit neither adds nor removes rows.
            int loopCounter = 1;
            foreach (PO_Sale_Invoice old_p in purchase_order_edit.PO_Sale_Invoice)
            {

                // Only posted status 3 updates received quantities and the order's received
                // totals; each pass ends with a save.
                if (po_status_id_hidden == 3)
                {
                    old_p.Purchase_Order_Product.Quantity_Received = AppUtils.strToDecimal(collection["invoice_receieved_quantity" + loopCounter]);

                    purchase_order_edit.Received_Sub_Total = AppUtils.strToDecimal(collection["received_sub_total_hidden"]);
                    purchase_order_edit.Received_Total_VAT = AppUtils.strToDecimal(collection["received_vat_hidden"]);
                    purchase_order_edit.Received_Total = AppUtils.strToDecimal(collection["received_total_hidden"]);


                }
                purchase_service.save();
                loopCounter++;
            
            }

            return RedirectToAction("PurchaseOrderReport", "Report");
        }

       




        /// <summary>
        /// Builds the same prefixed string and numeric value as Create_Purchase and returns the
        /// service's check. A bool return from an MVC action is written to the response as text
        /// ("True" or "False").
        /// </summary>
        public bool PurchaseNumberValidation(string purchase)
        {
            decimal Temp_no = AppUtils.strToDecimal(purchase);
            string Temp_string_no = AppConstants.AppConstant.purchase_order_format + purchase;
            return purchase_service.checkPurchaseNumber(Temp_string_no, Temp_no);
        }

        /// <summary>
        /// Renders one empty product row; counter becomes the row suffix and the second argument is
        /// passed through as ViewBag.serialNumber.
        /// </summary>
        public PartialViewResult AddNewRowPurchases(int counter, int serialkisser)
        {

            ViewBag.serialNumber = serialkisser;
            ViewBag.count = counter;
            return PartialView("NewRowPurchases");


        }

        /// <summary>
        /// Lists only the supplier's active products; ViewBag.ID tells the partial which form row
        /// to fill.
        /// </summary>
        public ActionResult Filter_Supplier(int supplierId, int counter)
        {
            Supplier supplier = supplier_services.find(supplierId);

            ViewBag.ID = counter;
            List<Product> products = supplier.Products.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return PartialView("Code_wise_Product_Purchases", products);

        }



        /// <summary>
        /// A code search runs only when ch is non-empty and flag is 0; ch "AB" with flag 1, or an
        /// empty ch, returns the full product list.
        /// </summary>
        public ActionResult GetProducts(string ch, int counter, int SR, int flag)
        {
            ViewBag.Serial = SR;
            List<Product> products = new List<Product>();
            if (!AppUtils.isNullorEmpty(ch) && flag == 0)
            {
                products = productServices.listOfProductsCodeWisePurchases(ch);
            }
            else
            {
                products = productServices.listOfProducts();
            }

            ViewBag.ID = counter;





            return PartialView("Code_wise_Product_Purchases", products);






        }

        /// <summary>
        /// Returns the supplier editing partial for the purchase form.
        /// </summary>
        public ActionResult Edit_Supplier_Values(int id)
        {
            Supplier supplier = supplier_services.find(id);

            return PartialView("Edit_Supplier_Partial_View_Purchase", supplier);

        }

        /// <summary>
        /// Draft orders, with the priority and PO status lookups for display.
        /// </summary>
        public ActionResult List_Draft()
        {
            ViewBag.payPriority = purchase_service.listOfPaymentPiriority();
            ViewBag.payStatus = purchase_service.listOfPurchaseOrderStatus();
            return View(purchase_service.listOfPurchaseOrderbyDraft());
        }

        /// <summary>
        /// Soft delete: the link rows are deactivated through the service and the order's is_Active
        /// is set to zero, followed by one save() call. Supplier balances and logs are not changed
        /// here.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete_Purchase_Order(int id)
        {
            Purchase_Order purchase = purchase_service.find_purchase_order(id);

            purchase_service.deactivate_PO_Sale_Invoice_by_PO(id);

            purchase.is_Active = AppConstants.AppConstant.zeroValue;

            purchase_service.save();

            return RedirectToAction("PurchaseOrderReport", "Report");
        }

    }
}
