/*
 * Serves the user list page, where Index passes the service's list of all users to the view under
 * the SessionManagment filter.
 */
using System.Web.Mvc;
using eSalesPro.Services;
using eSalesPro.SessionManagement;

namespace eSalesPro.Controllers
{
    [SessionManagment]
    public class UserController : Controller
    {
        private UserServices service = new UserServices();

        public ActionResult Index()
        {
            return View(service.listOfAllUser());
        }
    }
}
