/*
 * Checks that the sales, credit, data and print pages of the running site list or hide stored
 * sales as each filter should. Each test seeds rows straight through the entity context with the
 * Sale helper, then fetches pages through a signed-in Site and checks the HTML for the generated
 * invoice or quote numbers, customer names and line text. Every number and name carries a unique
 * suffix, so leftover rows from other runs cannot satisfy or break an assertion.
 */
using System;
using System.Linq;
using System.Net.Http;
using eSalesPro.Models;
using Xunit;

namespace eSalesPro.Tests
{
    // Sales are not made by any handler of this program: each test puts its customers, invoices, sales,
    // serial numbers and transactions into the database itself, then reads them through the reports.
    public class ReportTests
    {
        Site site = Site.SignedIn();
        /// <summary>
        /// The tests write and change rows through this context while the site reads the same
        /// database, so each SaveChanges must happen before the page that should reflect it is
        /// fetched.
        /// </summary>
        Database1Entities db = Data.Db();
        Product product;
        Customer normal, trade;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own pair of uniquely
        /// named customers. That is why a customer's name can stand in for that test's sales, and
        /// why Single over that customer's rows finds exactly one. Customer_Type_Id 1 and 2 are the
        /// values the customer-type filters are queried with.
        /// </summary>
        public ReportTests()
        {
            product = Data.Product(site, Data.Supplier(), 9);
            normal = db.Customers.Add(new Customer { Name = Site.Unique("Normal"), Customer_Type_Id = 1 });
            trade = db.Customers.Add(new Customer { Name = Site.Unique("Trade"), Customer_Type_Id = 2 });
            db.SaveChanges();
        }

        /// <summary>
        /// Seeds one complete sale: invoice, one sale line, the link row, an optional serial number
        /// and a transaction history row, all stamped with the given creation time so date filters
        /// can be tested. doc_type 1 fills only Invoice_Number and doc_type 2 only Quote_Number, so
        /// a test reads whichever field matches the type it asked for. pay_status 1 means fully
        /// paid (Amount_Paid 120, Amount_Left 0). Any other value leaves the whole 120 owing.
        /// </summary>
        Invoice Sale(Customer customer, int doc_type, int pay_status, DateTime created, string serial = null)
        {
            // With an empty prefix this gives 8 hex characters, for example "3f9a0c1b", which then
            // becomes "INV-3f9a0c1b" or "QUO-3f9a0c1b". Both prefixes are four characters long,
            // which is what the tests' Substring(4) relies on.
            var number = Site.Unique("");
            var invoice = db.Invoices.Add(new Invoice
            {
                Doc_Type_ID = doc_type, Invoice_Number = doc_type == 1 ? "INV-" + number : null, Quote_Number = doc_type == 2 ? "QUO-" + number : null,
                User_ID = 1, Pay_Method_ID = 1, Customer_ID = customer.Id, Net_Price = 100, VAT_20 = 20, Gross = 120, Total_After_Discount = 120, Gross_Total = 120,
                Pay_Status_ID = pay_status, Amount_Left = pay_status == 1 ? 0 : 120, Amount_Paid = pay_status == 1 ? 120 : 0, Created_at = created, Updated_at = created, Is_Active = 1
            });
            // The line figures agree with the invoice: 2 × 50 = 100 net, plus 20 VAT = 120 gross.
            var sale = db.Sales.Add(new Sale { Description = "Line " + number, Quantity = 2, Price = 50, PriceVAT = 60, Total = 100, Total_VAT = 120,
                Created_at = created, Updated_at = created, Is_Active = 1, Product_ID = product.Id, Customer_ID = customer.Id });
            // Related rows are linked through navigation properties rather than ids, so the one
            // SaveChanges below inserts the invoice and sale first and fills in the keys.
            db.Sale_Invoice.Add(new Sale_Invoice { Invoice = invoice, Sale = sale, Created_at = created, Updated_at = created, Is_Active = 1 });
            if (serial != null)
                db.Serial_Number_Table.Add(new Serial_Number_Table { Serial_Number = serial, Invoice = invoice, Sale = sale, Is_Active = 1, Created_At = created, Updated_At = created });
            // Status gets the unique suffix so the printed-document test can find this exact
            // history row in the page.
            db.Sale_Transaction_History.Add(new Sale_Transaction_History { Invoice = invoice, Invoice_Number = invoice.Invoice_Number, Customer_Name = customer.Name,
                Payment_Type = "Cash", Status = "Paid-" + number, Net_Amount = 100, Vat = 20, Gross = 120, Date = created, is_Active = 1, Created_at = created, Updated_at = created });
            db.SaveChanges();
            return invoice;
        }

        [Fact]
        public void Sale_report_filters()
        {
            // The first sale is a paid invoice from a minute ago. The second is an unpaid quote
            // from three days ago for the trade customer. Every filter below should separate the
            // two.
            var today = Sale(normal, 1, 1, DateTime.Now.AddMinutes(-1));
            var old = Sale(trade, 2, 2, DateTime.Now.AddDays(-3));
            Assert.Contains("action=\"/Report/SaleReportByPayType\"", site.Get("/Report/SaleReport"));
            foreach (var page in new[] { "/Report/SaleReportOnLoad/0", "/Report/SaleReportToday_Yesterday" })
            {
                var recent = site.Get(page);
                Assert.Contains(today.Invoice_Number, recent);
                Assert.DoesNotContain(old.Quote_Number, recent);
            }
            // Both seeded sales carry User_ID 1, and the test expects the report for "admin" to
            // list both of them, and an unknown user to list neither.
            var byUser = site.Get("/Report/SaleReportByUser?str=admin");
            Assert.Contains(today.Invoice_Number, byUser);
            Assert.Contains("<td>" + trade.Name + "</td>", byUser);
            Assert.DoesNotContain(today.Invoice_Number, site.Get("/Report/SaleReportByUser?str=nobody"));
            // The invoice search is given only the 8-character suffix, without the "INV-" prefix.
            Assert.Contains(today.Invoice_Number, site.Get("/Report/SaleReportByInvoice?invoiceId=" + today.Invoice_Number.Substring(4)));
            var quotes = site.Get("/Report/SaleReportByDocType?docTypeId=2");
            Assert.Contains(old.Quote_Number, quotes);
            Assert.DoesNotContain(today.Invoice_Number, quotes);
            // A value of -1 is expected to switch the filter off, so the paid invoice appears
            // alongside the quote.
            Assert.Contains(today.Invoice_Number, site.Get("/Report/SaleReportByDocType?docTypeId=-1"));
            var unpaid = site.Get("/Report/SaleReportByPayType?payTypeId=2");
            Assert.Contains(old.Quote_Number, unpaid);
            Assert.DoesNotContain(today.Invoice_Number, unpaid);
            Assert.Contains(old.Quote_Number, site.Get("/Report/SaleReportByPayType?payTypeId=-1"));
            // The range runs from three days ago to two days ago, so it covers only the quote's
            // calendar day and leaves out today's invoice.
            var day = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd");
            var byDate = site.Get("/Report/SaleReportByDate?dateFrom=" + day + "&dateTo=" + DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd"));
            Assert.Contains(old.Quote_Number, byDate);
            Assert.DoesNotContain(today.Invoice_Number, byDate);
            Assert.Contains(old.Quote_Number, site.Get("/Report/SaleReportByInvoice?invoiceId=" + old.Quote_Number.Substring(4)));
            // Soft-deleting the quote through Is_Active should remove it from the same search that
            // found it just above.
            old.Is_Active = 0;
            db.SaveChanges();
            Assert.DoesNotContain(old.Quote_Number, site.Get("/Report/SaleReportByInvoice?invoiceId=" + old.Quote_Number.Substring(4)));
        }

        [Fact]
        public void Sale_report_by_serial_number()
        {
            var serial = Site.Unique("SN");
            var invoice = Sale(normal, 1, 1, DateTime.Now, serial);
            Assert.Contains(invoice.Invoice_Number, site.Get("/Report/SaleReportBySerial?str=" + serial));
            // The serial check answers with the bare text "True" for a stored serial.
            Assert.Equal("True", site.Get("/Product/Check_Serial_Number?SR_Value=" + serial));
            // An unknown serial must still return 200 with an empty body, not an error page.
            Assert.Equal("", site.Get("/Report/SaleReportBySerial?str=" + Site.Unique("SN")));
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Last.StatusCode);
        }

        [Fact]
        public void Invoice_and_document_numbers_are_free_before_the_first_one()
        {
            var invoices = new eSalesPro.Services.InvoiceServices();
            // Both checks run inside Data.WithEmpty for the named table. The first expects "INV-1"
            // to be reported as usable for document type 1. The second expects the "New_Document"
            // answer.
            Data.WithEmpty("Invoice", () => Assert.True(invoices.checkInoviceNumber("INV-1", 1)));
            Data.WithEmpty("Invoice_Document", () => Assert.Equal("New_Document", invoices.checkInoviceNumberDocument(1)));
        }

        [Fact]
        public void Credit_sale_report_by_document_and_customer_type()
        {
            // Both seeded sales are unpaid: an invoice for the normal customer from today, and a
            // quote for the trade customer from 40 days ago.
            Sale(normal, 1, 2, DateTime.Now);
            Sale(trade, 2, 2, DateTime.Now.AddDays(-40));
            // The default credit page is expected to show today's unpaid invoice but not the
            // 40-day-old quote.
            var page = site.Get("/Report/CreditSaleReport");
            Assert.Contains("<td>" + normal.Name + "</td>", page);
            Assert.DoesNotContain(trade.Name, page);
            // With dateLimit set to today, the 40-day-old quote is expected and today's invoice is
            // not. Moving the limit to tomorrow below brings the normal customer's invoice in.
            var record = site.Post("/Report/creditSalesRecord", "docType", "2", "customerType", "-1", "dateLimit", DateTime.Now.ToString("yyyy-MM-dd"));
            Assert.Contains(trade.Name, record);
            Assert.DoesNotContain(normal.Name, record);
            record = site.Post("/Report/creditSalesRecord", "docType", "-1", "customerType", "1", "dateLimit", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
            Assert.Contains(normal.Name, record);
            Assert.DoesNotContain(trade.Name, record);
            Assert.Contains(normal.Name, site.Post("/Report/creditSalesRecord", "docType", "1", "customerType", "1", "dateLimit", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd")));
            // Both filters at -1 with a limit of today should still list the old quote.
            Assert.Contains(trade.Name, site.Post("/Report/creditSalesRecord", "docType", "-1", "customerType", "-1", "dateLimit", DateTime.Now.ToString("yyyy-MM-dd")));
            var byDoc = site.Get("/Report/CreditReportByDocType?docTypeId=1");
            Assert.Contains(normal.Name, byDoc);
            Assert.DoesNotContain(trade.Name, byDoc);
            Assert.Contains(trade.Name, site.Get("/Report/CreditReportByDocType?docTypeId=-1"));
            var byType = site.Get("/Report/CreditReportByCustomerType?customerTypeId=2");
            Assert.Contains(trade.Name, byType);
            Assert.DoesNotContain(normal.Name, byType);
            Assert.Contains(normal.Name, site.Get("/Report/CreditReportByCustomerType?customerTypeId=-1"));
        }

        /// <summary>
        /// Seeds a paid invoice from two days ago and an unpaid quote from today, and checks each
        /// data-report filter against them.
        /// </summary>
        [Fact]
        public void Data_report_filters()
        {
            var paid = Sale(normal, 1, 1, DateTime.Now.AddDays(-2));
            var quote = Sale(trade, 2, 2, DateTime.Now);
            Assert.Contains(paid.Invoice_Number, site.Get("/Report/Data_Report"));
            var byDate = site.Get("/Report/DataReportByDate?dateFrom=" + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd") + "&dateTo=" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
            Assert.Contains(paid.Invoice_Number, byDate);
            Assert.DoesNotContain(quote.Quote_Number, byDate);
            // The product comes from the shared test data; its Custom_Label_ is used here as the
            // SKU for the dropdown and the SKU search.
            Assert.Contains(product.Custom_Label_, site.Get("/Report/DataReportBySKUDropdown/0"));
            Assert.Contains(quote.Quote_Number, site.Get("/Report/DataReportBySKU?str=" + product.Custom_Label_));
            var byCustomer = site.Get("/Report/DataReportByCustomerDetails?str=" + trade.Name);
            Assert.Contains(quote.Quote_Number, byCustomer);
            Assert.DoesNotContain(paid.Invoice_Number, byCustomer);
            Assert.Contains(quote.Quote_Number, site.Get("/Report/DataReportByDocType?docTypeId=2"));
            Assert.DoesNotContain(paid.Invoice_Number, site.Get("/Report/DataReportByDocType?docTypeId=2"));
            Assert.Contains(paid.Invoice_Number, site.Get("/Report/DataReportByDocType?docTypeId=-1"));
            // A value of -2 is expected to match nothing, so no invoice number of any kind may
            // appear.
            Assert.DoesNotContain("INV-", site.Get("/Report/DataReportByDocType?docTypeId=-2"));
            Assert.Contains(quote.Quote_Number, site.Get("/Report/DataReportByPayType?payTypeId=2"));
            Assert.DoesNotContain(quote.Quote_Number, site.Get("/Report/DataReportByPayType?payTypeId=1"));
            Assert.DoesNotContain("INV-", site.Get("/Report/DataReportByPayType?payTypeId=-2"));
            // Every filter except order_id is set to empty or -1. Each request appends a different
            // order_id value: 1 shows the paid invoice only, -1 also shows the quote, and -2 shows
            // no invoice.
            var search = "/Report/Search_Filter?doc_id=-1&sku_id=&customer_id=&payment_id=-1&start_date_id=&end_date_id=&order_id=";
            Assert.Contains(paid.Invoice_Number, site.Get(search + "1"));
            Assert.DoesNotContain(quote.Quote_Number, site.Get(search + "1"));
            Assert.Contains(quote.Quote_Number, site.Get(search + "-1"));
            Assert.DoesNotContain("INV-", site.Get(search + "-2"));
        }

        [Fact]
        public void Printed_documents_show_the_shop_the_invoice_its_lines_and_transactions()
        {
            var invoice = Sale(trade, 1, 2, DateTime.Now);
            // Single works because the trade customer is new to this test instance and has this
            // one sale only.
            var line = db.Sales.Single(s => s.Customer_ID == trade.Id).Description;
            var status = db.Sale_Transaction_History.Single(s => s.Invoice_Id == invoice.Id).Status;
            // A config row is created only when none exists, and the city is then read from
            // whichever row is first, so the check works against either a fresh database or an
            // existing one.
            if (db.Config_Settings.FirstOrDefault() == null)
                site.Post("/Config/Create_Config", "c_shop_no", "7", "c_city", "Leeds");
            var city = db.Config_Settings.First().City;
            foreach (var page in new[] { "/Report/Print_Document/", "/Home/Print_Document/" })
            {
                var document = site.Get(page + invoice.Id);
                // Both print pages must show the invoice number, customer, line, pay status,
                // payment type, the 120 total, this sale's transaction status and the shop city.
                foreach (var text in new[] { invoice.Invoice_Number, trade.Name, line, "<td>UnPaid</td>", "<td>Cash</td>", "<td>120</td>", status, city })
                    Assert.Contains(text, document);
            }
            foreach (var page in new[] { "/Report/Print_Delivery_Note/", "/Report/Print_Picking_List/", "/Report/dd/" })
                Assert.Contains(line, site.Get(page + invoice.Id));
            // The delivery note lists the lines but must not have a price column.
            Assert.DoesNotContain("<th>Price</th>", site.Get("/Report/Print_Delivery_Note/" + invoice.Id));
            Assert.Contains("Edit sale", site.Get("/Report/Edit_Sale_Click_Report?invoice_id=" + invoice.Id));
        }
    }
}
