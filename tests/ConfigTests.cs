/*
 * Drives the settings pages through a signed-in site. One test creates settings from a multipart
 * form with a logo file, checks the stored row and the settings page, and then edits the row. The
 * other only checks that the testing and image pages answer.
 */
using System.Linq;
using System.Net.Http;
using Xunit;

namespace eSalesPro.Tests
{
    public class ConfigTests
    {
        Site site = Site.SignedIn();

        [Fact]
        public void Settings_are_created_with_a_logo_and_edited()
        {
            var shop = Site.Unique("Shop");
            var form = Site.Form("c_shop_no", shop, "c_city", "Leeds", "c_vat_percentage", "20", "host_name", "mail.local", "sold_history_checkbox", "1", "show_details", "1", "excludeVatCreate", "0");
            // The file part is named c_file, and its three bytes are what the Image assertions
            // compare.
            form.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "c_file", "logo.png");
            site.Post("/Config/Create_Config", form);
            Assert.Equal("/Config/Config_Settings", site.Redirect);
            var config = Data.Db().Config_Settings.Single(c => c.Shop_No == shop);
            Assert.Equal(new byte[] { 1, 2, 3 }, config.Image);
            Assert.Equal(20, config.Vat_Percentage);
            Assert.Equal(1, config.Sold_History);
            Assert.Equal("mail.local", config.Host_Name);
            Assert.Contains("value=\"" + shop + "\"", site.Get("/Config/Config_Settings"));

            // The edit form sends no file, so the final Image assertion checks that an edit keeps
            // the stored logo. Its field names drop the c_ prefix used on create.
            site.Post("/Config/Edit_Config/" + config.Id, "shop_no", shop + "X", "city", "York", "vat_percentage", "5", "excludeVatEdit", "1", "host_name", "h2");
            var edited = Data.Db().Config_Settings.Find(config.Id);
            Assert.Equal(shop + "X", edited.Shop_No);
            Assert.Equal("York", edited.City);
            Assert.Equal(5, edited.Vat_Percentage);
            Assert.Equal(1, edited.Exclude_Vat);
            Assert.Equal(new byte[] { 1, 2, 3 }, edited.Image);
        }

        [Fact]
        public void Testing_and_image_pages_open()
        {
            Assert.Contains("Normal", site.Get("/Config/TESTING2"));
            foreach (var page in new[] { "/Config/TESTING", "/Image/Index" })
            {
                site.Get(page);
                Assert.Equal(System.Net.HttpStatusCode.OK, site.Last.StatusCode);
            }
        }
    }
}
