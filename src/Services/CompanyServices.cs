/*
 * Lets callers add, find and list Company rows through a context that each instance owns. add only
 * stages a company, so save must follow on that same instance to write it.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class CompanyServices
    {
        Database1Entities db = new Database1Entities();
       public void add(Company company)
        {
            db.Companies.Add(company);
        }

       public void save()
        {
            db.SaveChanges();
        }

       public Company find(int id)
       {
           // Returns null when no company has this id.
           var x = db.Companies.Find(id);
           return x;
       }

       public List<Company> listOfAllCompanies()
       {
           var companies = db.Companies.Where(x => x.Is_Active== AppConstant.Active).ToList();
           return companies;
       }

    }
}
