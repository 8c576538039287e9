/*
 * Holds one supplier: name, address and contact details, separate account contact details, bank
 * details, credit terms and balance, and a link to the company it belongs to. Products, purchase
 * orders, purchase order lines and purchase log entries point back to the supplier. The
 * constructor starts those four collections as empty sets, so none is null on a new object.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Supplier
    {
        public Supplier()
        {
            this.Products = new HashSet<Product>();
            this.Purchase_Log = new HashSet<Purchase_Log>();
            this.Purchase_Order = new HashSet<Purchase_Order>();
            this.Purchase_Order_Product = new HashSet<Purchase_Order_Product>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        public int Is_Active { get; set; }
        public string Post_Code { get; set; }
        public string Website { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Credit_Limit, Credit, Balance and Credit_Limit_Old are nullable decimals. C# arithmetic
        /// with a null operand gives null, so a null Balance plus 10m yields null rather than 10m.
        /// </summary>
        public Nullable<decimal> Credit_Limit { get; set; }
        /// <summary>
        /// Credit_Period is text, not a number or a date span, so it must be parsed before any date
        /// arithmetic.
        /// </summary>
        public string Credit_Period { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Phone_Ext { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public Nullable<decimal> Credit { get; set; }
        public Nullable<decimal> Balance { get; set; }
        public Nullable<decimal> Credit_Limit_Old { get; set; }
        public string Town { get; set; }
        public string Street { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Company_Id is a plain int, not nullable, so every supplier carries some company ID.
        /// </summary>
        public int Company_Id { get; set; }
        public string Account_Contact_Name { get; set; }
        public string Account_Email { get; set; }
        public string Account_Phone { get; set; }
        public string Account_Ext { get; set; }
        public string Account_Mobile { get; set; }
        public string Account_Fax { get; set; }
        public string Bank_Name { get; set; }
        public string Account_Name { get; set; }
        public string Account_No { get; set; }
        public string Sort_Code { get; set; }
    
        public virtual Company Company { get; set; }
        public virtual ICollection<Product> Products { get; set; }
        public virtual ICollection<Purchase_Log> Purchase_Log { get; set; }
        public virtual ICollection<Purchase_Order> Purchase_Order { get; set; }
        public virtual ICollection<Purchase_Order_Product> Purchase_Order_Product { get; set; }
    }
}
