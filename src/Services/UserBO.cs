/*
 * Manages User rows through one Entity Framework context and checks logins, reporting a match as
 * status 1 in a LoginBO.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace eSalesPro.Services
{
    public class UserBO
    {
        Database1Entities db = new Database1Entities();

        public void add(User user)
        {
            db.Users.Add(user);
        }

        public void save()
        {
            db.SaveChanges();
        }

        public User find(int id)
        {
            var user = db.Users.Find(id);
            return user;
        }
       
        public List<User> listOfAllUser()
        {
            var userList = db.Users.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return userList;
        }

        public LoginBO checkLogin(string username, string password)
        {
            var return_value = new LoginBO();

            try
            {
                // First throws when no user matches both fields, which sends control to the catch;
                // if several users match, the first one returned is used.
                var user = db.Users.Where(x => x.username == username && x.password == password).First();
                return_value.obj = user;
                return_value.status = 1;
                return return_value;
            }
            catch (Exception)
            {
                // Any other failure, such as a database error, also arrives here and reads as a
                // failed login with a null obj and status 0.
                return_value.obj = null;
                return_value.status = 0;
                return return_value;
            }
        }
    }
}
