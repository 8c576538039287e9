/*
 * Wraps one Entity Framework context for the Users table, covering lookups, username uniqueness
 * checks and credential matching. Additions reach the database only when save runs on the same
 * instance, since both use the shared db context.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class UserServices
    {
        /// <summary>
        /// Each instance owns its own context, so add and save must be called on the same object.
        /// </summary>
        private Database1Entities db = new Database1Entities();
        public void add(User user) {
            db.Users.Add(user);
        }
        public void save() {
            db.SaveChanges();
        }
        public User find(int id)
        {
            User User = db.Users.Find(id);
            return User;
        }
        public bool user_exist(string user) {
            List<User> users = db.Users.Where(x => x.username == user).ToList();
            if (users.Count > 0)
            {
                return true;
            }
            return false;
        }
        public bool user_exist_edit(int id, string username)
        {
            // Skips the user's own Id, so an unchanged username during an edit is not reported as
            // taken.
            List<User> users = db.Users.Where(x => x.username == username && x.Id!=id).ToList();
            if (users.Count > 0)
            {
                return true;
            }
            return false;
        }
        public List<User> listOfAllUser() {
            List<User> users = db.Users.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return users;
        }
        public List<User> listOfAllUserNoActive()
        {
            List<User> users = db.Users.ToList();
            return users;
        }
        public LoginServices checkLogin(string username,string password) {
            LoginServices login = new LoginServices();
            try
            {
                // If no row matches both fields, First throws and the catch returns status 0 with
                // a null obj. Otherwise status 1 carries the matched user.
                var user = db.Users.Where(x => x.username==username && x.password==password).First();
                login.obj = user;
                login.status = 1;
            }
            catch (Exception)
            {

                login.obj = null;
                login.status = 0;
                return login;
            }
            return login;
        }

    }
}
