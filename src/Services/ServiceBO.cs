/*
 * Bundles the company and supplier services so both can be committed together.
 */
using System.Web;

namespace eSalesPro.Services
{
    public class ServiceBO
    {
        public CompanyServices company { get; set; }
        public SupplierServices supplier { get; set; }
        public UserServices user { get; set; }
        public LoginServices login { get; set; }
        /// <summary>
        /// Only company and supplier are created here; user and login stay null until assigned.
        /// </summary>
        public ServiceBO()
        {
            company = new CompanyServices();
            supplier = new SupplierServices();
        }

        /// <summary>
        /// Saves company before supplier, so if the first throws, the second does not run.
        /// </summary>
        public void save()
        {
            company.save();
            supplier.save();
        }

    }
}
