/*
 * Drives the login, session-password check, logout and session reset through the site, checking
 * where each request is redirected. Each test builds its own Site, so each has its own cookie
 * session.
 */
using Xunit;

namespace eSalesPro.Tests
{
    public class SignInTests
    {
        [Fact]
        public void Sign_in_lands_on_the_user_list()
        {
            var site = new Site();
            Assert.Contains("name=\"username\"", site.Get("/"));
            Assert.Contains("action=\"/Home/Login\"", site.Get("/Home/Login"));
            // Correct credentials should redirect to "/User". The next request uses the session
            // cookie kept from this login.
            site.Post("/Home/Login", "username", "admin", "password", "admin");
            Assert.Equal("/User", site.Redirect);
            Assert.Contains("<td>Administrator</td>", site.Get("/User/Index"));
        }

        [Fact]
        public void Wrong_password_goes_back_to_the_login_form()
        {
            var site = new Site();
            // A rejected login should redirect to "/" and must not start a session, so the
            // protected page right after it also redirects there.
            site.Post("/Home/Login", "username", "admin", "password", "wrong");
            Assert.Equal("/", site.Redirect);
            site.Get("/User/Index");
            Assert.Equal("/", site.Redirect);
        }

        [Fact]
        public void Protected_pages_redirect_without_a_session()
        {
            var site = new Site();
            // Every listed page must redirect a cookie-less client to "/", whatever the page or
            // id.
            foreach (var page in new[] { "/User/Index", "/Product/List", "/Purchase/New_Purchase_Order", "/Report/SaleReport", "/Config/Config_Settings", "/Home/Print_Document/1", "/Home/Print_Purchase_Order/1" })
            {
                site.Get(page);
                Assert.Equal("/", site.Redirect);
            }
        }

        [Fact]
        public void Session_login_checks_the_signed_in_users_password()
        {
            var site = Site.SignedIn();
            // The endpoint answers "1" or "0" as plain text, depending on whether the given
            // password matches the signed-in user's.
            Assert.Equal("1", site.Get("/Home/SessionLogin?pass=admin"));
            Assert.Equal("0", site.Get("/Home/SessionLogin?pass=nope"));
        }

        [Fact]
        public void Logout_and_reset_end_the_session()
        {
            var site = Site.SignedIn();
            site.Get("/Home/Logout");
            Assert.Equal("/", site.Redirect);
            site.Get("/User/Index");
            Assert.Equal("/", site.Redirect);
            // A fresh signed-in client is needed here, because the old one's session has already
            // ended.
            site = Site.SignedIn();
            site.Get("/Home/ResetSession");
            site.Get("/User/Index");
            Assert.Equal("/", site.Redirect);
        }
    }
}
