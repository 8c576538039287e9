/*
 * Reads and adds Config_Settings rows through one context per service instance; find gives null
 * for an unknown id, and Add only stages a row until save calls SaveChanges.
 */
using eSalesPro.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class ConfigServices
    {
        Database1Entities db = new Database1Entities();

        public List<Config_Settings> List_Config_Settings()
        {
            return db.Config_Settings.ToList();
        }

        public Config_Settings find(int id)
        {
            return db.Config_Settings.Find(id);
        }

        public void Add(Config_Settings config)
        {
            db.Config_Settings.Add(config);
        }

        public void save()
        {
            db.SaveChanges();
        }
    }
}
