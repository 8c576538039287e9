/*
 * Serves one view for images, with no data loaded and no session check.
 */
using System;
using System.Web;
using System.Web.Mvc;
using eSalesPro.Models;
using eSalesPro.Services;

namespace eSalesPro.Controllers
{
    public class ImageController : Controller
    {
        public ActionResult Index()
        {

            return View();
        }
    }
}
