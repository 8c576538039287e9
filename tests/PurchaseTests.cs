/*
 * Drives purchase orders through the site and checks the supplier's money fields, the purchase log
 * and the order rows. Field initialisers and the constructor run again for each test, giving a
 * signed-in site, a supplier with a credit limit of 1000 and a product with stock 5. Order posts a
 * two-row order whose defaults leave 100 of the 120 total unpaid, and tests override those
 * defaults by field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using eSalesPro.Models;
using Xunit;

namespace eSalesPro.Tests
{
    public class PurchaseTests
    {
        Site site = Site.SignedIn();
        Supplier supplier = Data.Supplier(1000);
        Product product;

        public PurchaseTests()
        {
            product = Data.Product(site, supplier, 5);
        }

        // Posts the order form with two rows (60 + 60) and returns the new order.
        Purchase_Order Order(params string[] changes)
        {
            // The next number is the largest Purchase_Number_Max plus one. ToList loads the values
            // first, so DefaultIfEmpty and Max run in memory, and an empty table gives 0 and so
            // number 1.
            var number = (Data.Db().Purchase_Order.Select(x => x.Purchase_Number_Max).ToList().DefaultIfEmpty(0).Max() + 1).ToString();
            var fields = new Dictionary<string, string>
            {
                { "purchase_number", number }, { "purchase_invoice_no", "SUP-1" }, { "supplier_IDD", supplier.Id.ToString() }, { "payment_method_id", "6" },
                { "payment_status_id", "2" }, { "payment_piriority_id", "3" }, { "customDate", "" }, { "po_status_id", "2" },
                { "order_sub_total_hidden", "100" }, { "order_vat_hidden", "20" }, { "order_total_hidden", "120" }, { "amount_paid_hidden", "20" }, { "left_amount_hidden", "100" },
                { "products_row_counts", "2" }, { "SubmitionType", "Final" }
            };
            // Both rows use the test product: quantity 2 at 25 gives 50, or 60 with VAT, matching
            // the 100 subtotal and 120 total above.
            for (int n = 1; n <= 2; n++)
            {
                fields["invoice_product_id" + n] = product.Id.ToString();
                fields["yoyoyoyoyoyoyoy" + n] = product.Custom_Label_;
                fields["invoice_description" + n] = "Row " + n;
                fields["invoice_quantity" + n] = "2";
                fields["invoice_price" + n] = "25";
                fields["invoice_total" + n] = "50";
                fields["invoice_total_vat" + n] = "60";
            }
            // Changes come as name, value pairs that overwrite or add fields, and an odd count
            // runs past the end of the array.
            for (int i = 0; i < changes.Length; i += 2)
                fields[changes[i]] = changes[i + 1];
            site.Post("/Purchase/Create_Purchase", Site.Form(fields.SelectMany(f => new[] { f.Key, f.Value }).ToArray()));
            // The stored order number is "PO-" plus the posted number, and Single fails unless
            // exactly one order has it.
            var code = "PO-" + number;
            return Data.Db().Purchase_Order.Single(x => x.Purchase_Number == code);
        }

        [Fact]
        public void Unpaid_order_is_owed_to_the_supplier_and_due_in_seven_days()
        {
            Assert.Contains("name=\"products_row_counts\"", site.Get("/Purchase/New_Purchase_Order"));
            var po = Order();
            Assert.Equal("/Purchase/View_Purchase_Order/" + po.Id, site.Redirect);
            var s = Data.Db().Suppliers.Find(supplier.Id);
            // Payment status 2 leaves 100 owing. That 100 is added to the supplier's credit and
            // balance and taken off the 1000 limit, giving 900.
            Assert.Equal(100m, s.Credit);
            Assert.Equal(100m, s.Balance);
            Assert.Equal(900m, s.Credit_Limit);
            var log = Data.Db().Purchase_Log.Single(x => x.Purchase_Order_ID == po.Id);
            // An unpaid order logs status -1, and priority 3 sets the due date seven days after
            // creation.
            Assert.Equal(-1, log.Status);
            Assert.Equal(po.Created_at.AddDays(7), log.Custom_Date);
            Assert.Equal(2, Data.Db().PO_Sale_Invoice.Count(x => x.Purchase_Order_Invoice_ID == po.Id));
            var page = site.Get("/Purchase/View_Purchase_Order/" + po.Id);
            Assert.Contains(supplier.Name, page);
            Assert.Contains("<td>Row 2</td>", page);
            Assert.Contains("<td>Within 7 Days</td>", page);
            Assert.Contains("<td>Row 1</td>", site.Get("/Purchase/Print_Purchase_Order/" + po.Id));
            Assert.Contains("<td>Row 1</td>", site.Get("/Home/Print_Purchase_Order/" + po.Id));
        }

        [Fact]
        public void Due_date_follows_the_priority()
        {
            // Priority 2 gives one day, priority 4 gives thirty days, and priority 5 uses the
            // posted customDate.
            var po = Order("payment_piriority_id", "2");
            Assert.Equal(po.Created_at.AddDays(1), Data.Db().Purchase_Log.Single(x => x.Purchase_Order_ID == po.Id).Custom_Date);
            po = Order("payment_piriority_id", "4");
            Assert.Equal(po.Created_at.AddDays(30), Data.Db().Purchase_Log.Single(x => x.Purchase_Order_ID == po.Id).Custom_Date);
            po = Order("payment_piriority_id", "5", "customDate", "2031-02-03");
            Assert.Equal(new DateTime(2031, 2, 3), Data.Db().Purchase_Log.Single(x => x.Purchase_Order_ID == po.Id).Custom_Date);
        }

        [Fact]
        public void Paid_order_leaves_the_supplier_as_it_was()
        {
            // Status 1 with nothing left marks the order as paid. The supplier keeps balance 0 and
            // limit 1000, and the log gets status 2 dated at creation.
            var po = Order("payment_status_id", "1", "left_amount_hidden", "0");
            var s = Data.Db().Suppliers.Find(supplier.Id);
            Assert.Equal(0m, s.Balance);
            Assert.Equal(1000m, s.Credit_Limit);
            var log = Data.Db().Purchase_Log.Single(x => x.Purchase_Order_ID == po.Id);
            Assert.Equal(2, log.Status);
            Assert.Equal(po.Created_at, log.Custom_Date);
        }

        [Fact]
        public void Serial_numbers_are_split_from_the_description()
        {
            var a = Site.Unique("SN");
            var b = Site.Unique("SN");
            // Row 1's description carries two "(Serial No.x)" groups, and with the serial checkbox
            // set each group becomes one stored serial number.
            var po = Order("invoice_description1", "Phone (Serial No." + a + ")(Serial No." + b + ")", "serial_number_value_input_checkbox1", "1", "invoice_quantity1", "3");
            Assert.Equal("/Purchase/View_Purchase_Order/" + po.Id, site.Redirect);
            var serials = Data.Db().Serial_Number_Purchase_Table.Where(x => x.PO_Id == po.Id).Select(x => x.Serial_Number).ToList();
            // Ordering by x == b puts a (false) before b (true), so the check does not depend on
            // the order in which rows come back.
            Assert.Equal(new[] { a, b }, serials.OrderBy(x => x == b).ToArray());
            Assert.Equal("True", site.Get("/Product/Check_Serial_Number_PO?SR_Value=" + a));
        }

        [Fact]
        public void Draft_is_unsent_listed_among_drafts_and_owes_nothing()
        {
            // A draft posted with po_status_id 2 is expected to be stored with status 1, to charge
            // the supplier nothing and to stay out of the purchase order report.
            var po = Order("SubmitionType", "Draft");
            Assert.Equal("/Purchase/List_Draft", site.Redirect);
            Assert.Equal(1, po.Draft);
            Assert.Equal(1, po.PO_Status_Id);
            Assert.Equal(0m, Data.Db().Suppliers.Find(supplier.Id).Balance);
            Assert.Contains("<td>" + po.Purchase_Number + "</td>", site.Get("/Purchase/List_Draft"));
            Assert.DoesNotContain("<td>" + po.Purchase_Number + "</td>", site.Get("/Report/PurchaseOrderReport"));
        }

        [Fact]
        public void Edit_receives_quantities_and_settles_an_unpaid_order()
        {
            var po = Order();
            var db = Data.Db();
            // The invoice image is set directly because the edit form carries none, and the
            // assertion below checks that editing keeps it.
            db.Purchase_Order.Find(po.Id).Image_Invoice = new byte[] { 9 };
            db.SaveChanges();
            Assert.Contains("name=\"invoice_receieved_quantity2\"", site.Get("/Purchase/Edit_Purchase_Order/" + po.Id));
            // The edit pays the full 120 and receives 2 of each row, sending the earlier status 2
            // in payment_status_value_after_disabled.
            site.Post("/Purchase/Edit_Purchase_Order/" + po.Id, "payment_status_value_after_disabled", "2", "supplier_IDD", supplier.Id.ToString(),
                "payment_method_id", "1", "payment_status_id", "1", "payment_piriority_id", "1", "po_status_id", "3", "order_sub_total_hidden", "100",
                "order_vat_hidden", "20", "order_total_hidden", "120", "amount_paid_hidden", "120", "left_amount_hidden", "0",
                "received_sub_total_hidden", "50", "received_vat_hidden", "10", "received_total_hidden", "60",
                "invoice_receieved_quantity1", "2", "invoice_receieved_quantity2", "2");
            Assert.Equal("/Report/PurchaseOrderReport", site.Redirect);
            db = Data.Db();
            var edited = db.Purchase_Order.Find(po.Id);
            Assert.Equal(new byte[] { 9 }, edited.Image_Invoice);
            Assert.Equal(3, edited.PO_Status_Id);
            Assert.Equal(60m, edited.Received_Total);
            Assert.All(edited.PO_Sale_Invoice, x => Assert.Equal(2m, x.Purchase_Order_Product.Quantity_Received));
            var s = db.Suppliers.Find(supplier.Id);
            // Settling clears the 100 that the unpaid order put on the supplier's credit and
            // balance, and the limit returns to 1000.
            Assert.Equal(0m, s.Balance);
            Assert.Equal(0m, s.Credit);
            Assert.Equal(1000m, s.Credit_Limit);
            Assert.Equal(2, edited.Purchase_Log.First().Status);
        }

        [Fact]
        public void Edit_into_an_unpaid_order_charges_the_supplier_what_is_left_now()
        {
            var po = Order("SubmitionType", "Draft");
            Action<int> edit = left => site.Post("/Purchase/Edit_Purchase_Order/" + po.Id, "payment_status_value_after_disabled", "2", "supplier_IDD", supplier.Id.ToString(),
                "payment_method_id", "6", "payment_status_id", "2", "payment_piriority_id", "4", "po_status_id", "2", "order_total_hidden", "120",
                "amount_paid_hidden", (120 - left).ToString(), "left_amount_hidden", left.ToString());
            // The order starts as a draft owing nothing, so the first edit to unpaid with 40 left
            // charges 40, leaves 960 of the limit and clears the draft flag.
            edit(40);
            var s = Data.Db().Suppliers.Find(supplier.Id);
            Assert.Equal(40m, s.Balance);
            Assert.Equal(960m, s.Credit_Limit);
            Assert.Equal(0, Data.Db().Purchase_Order.Find(po.Id).Draft);
            // A second edit with 50 left replaces the 40 rather than adding to it: balance and
            // credit become 50, the limit 950, and the single log row records credit 50.
            edit(50);
            s = Data.Db().Suppliers.Find(supplier.Id);
            Assert.Equal(50m, s.Balance);
            Assert.Equal(50m, s.Credit);
            Assert.Equal(950m, s.Credit_Limit);
            var log = Data.Db().Purchase_Log.Single(x => x.Purchase_Order_ID == po.Id);
            Assert.Equal(50m, log.Credit);
            Assert.Equal(-1, log.Status);
        }

        [Fact]
        public void Deleted_order_leaves_the_report_with_its_rows()
        {
            var po = Order();
            Assert.Contains("<td>" + po.Purchase_Number + "</td>", site.Get("/Report/PurchaseOrderReport"));
            // A GET to the delete address leaves the order active. Removal needs the POST that
            // carries the anti-forgery token scraped from the view page.
            site.Get("/Purchase/Delete_Purchase_Order/" + po.Id);
            Assert.Equal(1, Data.Db().Purchase_Order.Find(po.Id).is_Active);
            var token = System.Text.RegularExpressions.Regex.Match(site.Get("/Purchase/View_Purchase_Order/" + po.Id), "__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            site.Post("/Purchase/Delete_Purchase_Order/" + po.Id, "__RequestVerificationToken", token);
            Assert.Equal("/Report/PurchaseOrderReport", site.Redirect);
            var db = Data.Db();
            Assert.Equal(0, db.Purchase_Order.Find(po.Id).is_Active);
            // Deletion sets is_Active to 0 on the order, on each of its invoice rows and on each
            // row's Purchase_Order_Product, so the rows stay in the database.
            Assert.All(db.PO_Sale_Invoice.Where(x => x.Purchase_Order_Invoice_ID == po.Id).ToList(), x =>
            {
                Assert.Equal(0, x.is_Active);
                Assert.Equal(0, x.Purchase_Order_Product.is_Active);
            });
            Assert.DoesNotContain("<td>" + po.Purchase_Number + "</td>", site.Get("/Report/PurchaseOrderReport"));
        }

        [Fact]
        public void Service_object_saves_the_company_and_supplier_added_through_it()
        {
            // The company and supplier are added through ServiceBO's members before save is
            // called, and Single then checks for one stored row of each name.
            var bo = new eSalesPro.Services.ServiceBO();
            var name = Site.Unique("Added");
            bo.company.add(new Company { Name = name, Is_Active = 1 });
            bo.supplier.add(new Supplier { Name = name, Company_Id = supplier.Company_Id, Is_Active = 1, Created_at = DateTime.Now, Updated_at = DateTime.Now });
            bo.save();
            Assert.Single(Data.Db().Companies.Where(c => c.Name == name).ToList());
            Assert.Single(Data.Db().Suppliers.Where(c => c.Name == name).ToList());
        }

        [Fact]
        public void Order_helpers_check_numbers_add_rows_and_find_products()
        {
            // With the Purchase_Order table emptied, number 1 is accepted.
            Data.WithEmpty("Purchase_Order", () => Assert.Equal("True", site.Get("/Purchase/PurchaseNumberValidation?purchase=1")));
            var po = Order();
            // After an order, its own number and the one below it are refused, and the next one up
            // is accepted.
            Assert.Equal("False", site.Get("/Purchase/PurchaseNumberValidation?purchase=" + po.Purchase_Number_Max));
            Assert.Equal("False", site.Get("/Purchase/PurchaseNumberValidation?purchase=" + (po.Purchase_Number_Max - 1)));
            Assert.Equal("True", site.Get("/Purchase/PurchaseNumberValidation?purchase=" + (po.Purchase_Number_Max + 1)));
            // The counter names the new row's fields, so counter 7 yields yoyoyoyoyoyoyoy7.
            Assert.Contains("name=\"yoyoyoyoyoyoyoy7\"", site.Get("/Purchase/AddNewRowPurchases?counter=7&serialkisser=0"));
            Assert.Contains("<td>" + product.Custom_Label_ + "</td>", site.Get("/Purchase/Filter_Supplier?supplierId=" + supplier.Id + "&counter=1"));
            Assert.Contains("<td>" + product.Custom_Label_ + "</td>", site.Get("/Purchase/GetProducts?ch=" + product.Custom_Label_ + "&counter=1&SR=0&flag=0"));
            // The unpaid order above left the supplier with credit and balance of 100, which this
            // page is expected to show in a cell.
            Assert.Contains("<td>100</td>", site.Get("/Purchase/Edit_Supplier_Values/" + supplier.Id));
        }
    }
}
