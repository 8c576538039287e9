/*
 * Result holder pairing an object with an integer status code.
 */
using System.Web;

namespace eSalesPro.Services
{
    public class LoginBO
    {
        public object obj { get; set; }
        public int status { get; set; }
    }
}
