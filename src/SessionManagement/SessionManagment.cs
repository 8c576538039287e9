/*
 * Action filter that redirects to Home/Index when the session holds no username. Setting
 * filterContext.Result stops the requested action from running.
 */
using eSalesPro.Services;
using System;
using System.Web;
using System.Web.Mvc;

namespace eSalesPro.SessionManagement
{
public class SessionManagment : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Any stored value, even an empty string, lets the action proceed.
            var username = filterContext.HttpContext.Session["username"];
            if (username == null)
            {
                filterContext.Result = new RedirectToRouteResult(
                     new System.Web.Routing.RouteValueDictionary { { "controller", "Home" }, { "action", "Index" } });
            }
            base.OnActionExecuting(filterContext);

        }
    }
}
