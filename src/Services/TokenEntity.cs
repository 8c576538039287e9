/*
 * Holds a user name, password and creation value that XmlSerializer writes as UserName, Password
 * and Created elements. Browsable(false) hides each property from designer property grids.
 */
using System.Web;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eSalesPro.Services
{
    public class TokenEntity
    {
        [XmlElement("UserName")]
        [Browsable(false)]
        public string UserName { get; set; }
        [XmlElement("Password")]
        [Browsable(false)]
        public string Password { get; set; }
        [XmlElement("Created")]
        [Browsable(false)]
        public string Created { get; set; }
    }
}
