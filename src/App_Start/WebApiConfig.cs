 /*
  * Maps Web API requests shaped like api/{controller}/{id}, with id optional, so both api/orders
  * and api/orders/5 reach the orders controller.
  */
 using System.Web.Http;

namespace eSalesPro
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
