/*
 * Holds one catalogue item: labels, barcode, several price tiers with their own VAT figures,
 * supplier, quantity and category links, and an optional image. Stock is held per warehouse
 * through Product_At_Warehouse rows, and purchase order lines and sale lines point back to the
 * product, so the constructor starts those three collections empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Product
    {
        public Product()
        {
            this.Product_At_Warehouse = new HashSet<Product_At_Warehouse>();
            this.Purchase_Order_Product = new HashSet<Purchase_Order_Product>();
            this.Sales = new HashSet<Sale>();
        }
    
        public int Id { get; set; }
        public string Custom_Label_ { get; set; }
        public string Item_Title { get; set; }
        /// <summary>
        /// Prices are double here, while Sale and Purchase_Order_Product store decimal, so copying
        /// a price into them needs an explicit (decimal) cast.
        /// </summary>
        public double Price_Normal { get; set; }
        /// <summary>
        /// Only the normal price and the normal VAT are required. The other tiers are nullable, so
        /// reading .Value on a tier that is null throws InvalidOperationException.
        /// </summary>
        public Nullable<double> Price_Trade { get; set; }
        public Nullable<double> Price_Premium { get; set; }
        public Nullable<double> Price_Others { get; set; }
        public Nullable<int> Warn_Level { get; set; }
        public string Barcode { get; set; }
        public Nullable<double> Cost_Price { get; set; }
        public string Courier_Type { get; set; }
        public string Tax_Type { get; set; }
        public string Note { get; set; }
        public int Supplier_Id { get; set; }
        public System.DateTime Updated_at { get; set; }
        public System.DateTime Created_at { get; set; }
        public int Is_Active { get; set; }
        public string Image_Path { get; set; }
        public int Quantity_Id { get; set; }
        public int Category_Id { get; set; }
        public double Normal_VAT { get; set; }
        public Nullable<double> Premium_VAT { get; set; }
        public Nullable<double> Trade_VAT { get; set; }
        public Nullable<double> Other_VAT { get; set; }
        public Nullable<double> Cost_VAT { get; set; }
        public string Supplier_Code { get; set; }
        /// <summary>
        /// Raw image bytes stored on the row beside Image_Path, and either one may be null.
        /// </summary>
        public byte[] Image { get; set; }
    
        public virtual ICollection<Product_At_Warehouse> Product_At_Warehouse { get; set; }
        public virtual Product_Categories Product_Categories { get; set; }
        public virtual Quantity Quantity { get; set; }
        public virtual Supplier Supplier { get; set; }
        public virtual ICollection<Purchase_Order_Product> Purchase_Order_Product { get; set; }
        public virtual ICollection<Sale> Sales { get; set; }
    }
}
