/*
 * Manages Company rows through its own Entity Framework context, so companies added here stay
 * uncommitted until save runs on this same instance.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class CompanyBO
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
            var com = db.Companies.Find(id);
            return com;
        }

        public List<Company> listOfAllCompanies()
        {
            // Inactive companies are filtered out in the database query before the list is built.
            var companyList = db.Companies.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return companyList;
        }
    }
}
