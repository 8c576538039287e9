/*
 * Holds a result object together with an integer status code.
 */
using eSalesPro.Utils;
using Newtonsoft.Json;
using System.Web;

namespace eSalesPro.Services
{
    public class LoginServices
    {
        public object obj { get; set; }
        public int status { get; set; }
    }
}
