/*
 * Exercises the product, category and warehouse screens over HTTP. Each test builds suppliers,
 * warehouses and products with Data and then checks both the database rows and the HTML the pages
 * return. xUnit makes a new instance for each test, so each test has its own signed-in site.
 * Assertions read through fresh contexts from Data.Db. Deletions are checked as an active flag of
 * 0 rather than as a missing row.
 */
using System.Linq;
using System.Net.Http;
using Xunit;

namespace eSalesPro.Tests
{
    public class ProductTests
    {
        Site site = Site.SignedIn();

        [Fact]
        public void Create_product_with_stock_in_two_warehouses_and_list_it()
        {
            var supplier = Data.Supplier();
            var a = Data.Warehouse(site);
            var b = Data.Warehouse(site);
            var category = Site.Unique("Cat");
            // The category is created by a GET carrying its name, then found by Type to get the id
            // that is passed to Data.Product.
            site.Get("/Product/addCategory?name=" + category);
            var p = Data.Product(site, supplier, 7, Data.Db().Product_Categories.Single(c => c.Type == category).Id, a, b);
            Assert.Equal("/Product/List", site.Redirect);
            Assert.Equal(7, Data.Db().Quantities.Find(p.Quantity_Id).Quantity1);
            Assert.Equal(category, Data.Db().Products.Find(p.Id).Product_Categories.Type);
            // Two rows, because the product was given both warehouse a and warehouse b.
            Assert.Equal(2, Data.Db().Product_At_Warehouse.Count(x => x.Product_Id == p.Id));
            var list = site.Get("/Product/List");
            Assert.Contains("<td>" + p.Custom_Label_ + "</td>", list);
            Assert.Contains("<td>" + supplier.Name + "</td>", list);
            Assert.Contains("name=\"ware_house_qty\"", list);
            Assert.Contains("name=\"cat_name\"", list);
            Assert.Contains(p.Custom_Label_, site.Get("/Product/Export_Product_List"));
        }

        [Fact]
        public void Edit_adds_to_the_stock_and_replaces_the_warehouse_rows()
        {
            var a = Data.Warehouse(site);
            var b = Data.Warehouse(site);
            var p = Data.Product(site, Data.Supplier(), 10, 1, a);
            var db = Data.Db();
            // The image is set directly in the database because the edit form carries none, and
            // the assertion below checks that editing keeps it.
            db.Products.Find(p.Id).Image = new byte[] { 7 };
            db.SaveChanges();
            Assert.Contains("name=\"cat_name\"", site.Get("/Product/Edit/" + p.Id));
            site.Post("/Product/Edit/" + p.Id, Site.Form("sku", p.Custom_Label_, "item_title", "Renamed", "barcode", "NEWBAR", "supplier_name", p.Supplier_Id.ToString(),
                "cat_name", "1", "total_quantity", "5", "normal_price", "12", "ware_house_name", b.Id.ToString(), "ware_house_qty", "9"));
            db = Data.Db();
            var edited = db.Products.Find(p.Id);
            Assert.Equal(new byte[] { 7 }, edited.Image);
            // Stock adds up: 10 from creation plus the posted total_quantity of 5 gives 15.
            Assert.Equal(15, edited.Quantity.Quantity1);
            Assert.Equal("NEWBAR", edited.Barcode);
            // Only warehouse b with 9 remains, so the edit replaced the earlier row for a instead
            // of adding a second row.
            var rows = db.Product_At_Warehouse.Where(x => x.Product_Id == p.Id).ToList();
            Assert.Single(rows);
            Assert.Equal(b.Id, rows[0].Warehouse_Id);
            Assert.Equal(9m, rows[0].Warehouse_Qty);
        }

        [Fact]
        public void Deleted_product_leaves_the_lists_but_stays_in_the_database()
        {
            var p = Data.Product(site, Data.Supplier(), 1);
            // Stock 1 is at or under the warn level of 5 that Data.Product posts, so the product
            // shows here before it is deleted.
            Assert.Contains(p.Custom_Label_, site.Get("/Product/Low_Stock_List"));
            site.Get("/Product/Delete/" + p.Id);
            Assert.Equal(0, Data.Db().Products.Find(p.Id).Is_Active);
            Assert.DoesNotContain(p.Custom_Label_, site.Get("/Product/List"));
            Assert.DoesNotContain(p.Custom_Label_, site.Get("/Product/GetProducts?ch=" + p.Custom_Label_ + "&counte=1&SR=0&flag=0"));
        }

        [Fact]
        public void Low_stock_lists_only_products_at_or_under_their_warn_level()
        {
            var p = Data.Product(site, Data.Supplier(), 50);
            // Stock 50 is above the warn level of 5, so the product must not be listed.
            Assert.DoesNotContain(p.Custom_Label_, site.Get("/Product/Low_Stock_List"));
        }

        [Fact]
        public void Categories_are_added_renamed_and_deleted()
        {
            var name = Site.Unique("Cat");
            Assert.Contains("<td>" + name + "</td>", site.Get("/Product/addCategory?name=" + name));
            var category = Data.Db().Product_Categories.Single(c => c.Type == name);
            Assert.Contains("value=\"" + name + "\"", site.Get("/Product/edit_product_Category/" + category.Id));
            site.Get("/Product/edit_product_Category_submit?id=" + category.Id + "&category_name_edit=" + name + "X");
            Assert.Contains("<td>" + name + "X</td>", site.Get("/Product/List_Product_Categories"));
            site.Get("/Product/Delete_Category/" + category.Id);
            Assert.Equal(0, Data.Db().Product_Categories.Find(category.Id).Is_Active);
            Assert.DoesNotContain(name, site.Get("/Product/List_Product_Categories"));
        }

        [Fact]
        public void Warehouses_are_added_edited_and_deleted()
        {
            var w = Data.Warehouse(site);
            Assert.Contains("<td>" + w.Name + "</td>", site.Get("/Product/AddWarehouse"));
            Assert.Contains("value=\"" + w.Name + "\"", site.Get("/Product/Edit_Warehouse/" + w.Id));
            // Blank shelf and address are posted, and the assertions below expect both to be
            // stored as "N/A".
            site.Post("/Product/Edit_Warehouse/" + w.Id, "name", w.Name + "X", "shelf", "", "address", "");
            var edited = Data.Db().Warehouses.Find(w.Id);
            Assert.Equal("N/A", edited.shelf_number);
            Assert.Equal("N/A", edited.Address);
            Assert.DoesNotContain(w.Name + "X", site.Get("/Product/Delete_Warehouse/" + w.Id));
            Assert.Equal(0, Data.Db().Warehouses.Find(w.Id).Is_active);
        }

        [Fact]
        public void Transfer_moves_stock_between_warehouses()
        {
            var a = Data.Warehouse(site);
            var b = Data.Warehouse(site);
            site.Get("/Product/TransferStock?from=" + a.Id + "&to=" + b.Id + "&quantity=3");
            Assert.Equal(-4, Data.Db().Warehouses.Find(a.Id).Quantity);
            Assert.Equal(2, Data.Db().Warehouses.Find(b.Id).Quantity);
        }

        [Fact]
        public void Product_search_finds_by_code_and_barcode_in_any_case()
        {
            var p = Data.Product(site, Data.Supplier(), 1);
            // Searches by the lower-cased code and then by "B" plus the code, which is the barcode
            // Data.Product posts.
            Assert.Contains(p.Custom_Label_, site.Get("/Product/GetProducts?ch=" + p.Custom_Label_.ToLower() + "&counte=3&SR=0&flag=0"));
            Assert.Contains(p.Custom_Label_, site.Get("/Product/GetProducts?ch=B" + p.Custom_Label_ + "&counte=3&SR=0&flag=0"));
            // The counter numbers the new row's fields, so counter 4 yields invoice_description4.
            Assert.Contains("invoice_description4", site.Get("/Product/AddNewRow?counter=4&serialkisser=0&doc_type=1&exclude_vat=0"));
        }

        [Fact]
        public void Quantity_check_allows_up_to_the_stock()
        {
            var p = Data.Product(site, Data.Supplier(), 6);
            // Stock is 6: asking for exactly 6 is allowed, while 6.5 goes over it and is refused.
            Assert.Equal("True", site.Get("/Product/QuantityCheck?quantity=6&productId=" + p.Id));
            Assert.Equal("False", site.Get("/Product/QuantityCheck?quantity=6.5&productId=" + p.Id));
        }

        [Fact]
        public void Unknown_serial_numbers_are_not_found()
        {
            // Fresh values from Site.Unique match no stored serial number on either check.
            Assert.Equal("False", site.Get("/Product/Check_Serial_Number?SR_Value=" + Site.Unique("SR")));
            Assert.Equal("False", site.Get("/Product/Check_Serial_Number_PO?SR_Value=" + Site.Unique("SR")));
        }

        [Fact]
        public void Other_product_screens_open()
        {
            // Only the 200 OK status of each page is checked, not its content.
            foreach (var page in new[] { "Stock_Taking_List", "Customer_List", "New_Invoice", "Price_Checker", "New_Purchase_Order", "testing_p_w" })
            {
                site.Get("/Product/" + page);
                Assert.Equal(System.Net.HttpStatusCode.OK, site.Last.StatusCode);
            }
        }
    }
}
