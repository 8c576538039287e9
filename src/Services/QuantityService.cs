/*
 * Holds a private context whose pending changes only save commits.
 */
using eSalesPro.Models;
using System.Web;

namespace eSalesPro.Services
{
    public class QuantityService
    {
        Database1Entities db = new Database1Entities();
        public void save()
        {
            db.SaveChanges();
        }
    }
}
