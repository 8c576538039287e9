/*
 * Lists all Customer and Customer_Type rows through its own context; each customer's Customer_Type
 * loads lazily on first access.
 */
using eSalesPro.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class CustomerServices
    {
        Database1Entities db = new Database1Entities();

        public List<Customer> listOfAllCustomers()
        {
            return db.Customers.ToList();
        }

        public List<Customer_Type> listOfAllCustomer_Type()
        {
            return db.Customer_Type.ToList();
        }
    }
}
