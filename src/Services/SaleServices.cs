/*
 * Serves lookup lists and entity access for sales: document types, payment methods and statuses,
 * products, warehouses, quantities, and serial numbers for both the sale and purchase sides. All
 * methods share one context. The list methods query immediately, the find methods return tracked
 * entities, and the add methods stage rows that are written only when save is called on this
 * instance.
 */
using eSalesPro.Models;
using eSalesPro.AppConstants;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace eSalesPro.Services
{
    public class SaleServices
    {
        Database1Entities db = new Database1Entities();
        public List<Document_Type> listOfDocument_Type()
        {
            List<Document_Type> document_Type = db.Document_Type.Where(x => x.Is_Active == AppConstant.Active).ToList();

            return document_Type;
        }

        public List<Payment_Methods> listOfPayment_Method()
        {
            // Returns every active method except the one whose id is the configured none value.
            // listOfPayment_Status applies the same exclusion to statuses.
            List<Payment_Methods> payment = db.Payment_Methods.Where(x => x.Id != AppConstants.AppConstant.payment_method_none_value && x.Is_Active == AppConstant.Active).ToList();
            return payment;
        }
        public List<Payment_Status> listOfPayment_Status()
        {
            List<Payment_Status> status = db.Payment_Status.Where(x => x.Id != AppConstants.AppConstant.payment_status_none_value && x.Is_Active == AppConstant.Active).ToList();
            return status;
        }
        public List<Payment_Status> listOfPayment_Status_Purchase()
        {
            // Unlike listOfPayment_Status, limits statuses to the Paid constant and id 2, and
            // still requires them to be active.
            List<Payment_Status> status = db.Payment_Status.Where(x => x.Is_Active == AppConstant.Active && (x.Id == AppConstant.Payment_Status_Paid || x.Id == 2)).ToList();
            return status;
        }
        public List<Sale> listOfInvoices()
        {
            // Returns every Sale row, active or not.
            List<Sale> sales = db.Sales.ToList();
            return sales;
        }
        public void addSale(Sale obj)
        {
            db.Sales.Add(obj);
        }
        public Sale find_sale(int id)
        {
            return db.Sales.Find(id);
        }
        public void addSerialNumber(Serial_Number_Table obj)
        {
            db.Serial_Number_Table.Add(obj);
        }
        public Serial_Number_Table find_serial_number_by_id(int id)
        {
            return db.Serial_Number_Table.Find(id);
        }
        /// <summary>
        /// Returns the first row with this exact serial, or null both when none matches and when
        /// the query throws, so callers cannot tell the two cases apart.
        /// </summary>
        public Serial_Number_Table find_serial_number_by_serial_number(string serial)
        {
            Serial_Number_Table serial_number;
            try
            {
                serial_number = db.Serial_Number_Table.FirstOrDefault(x => x.Serial_Number == serial);
            }
            catch (Exception ex)
            {
                serial_number = null;
            }

            return serial_number;
        }
        public void addSerialNumberPurchase(Serial_Number_Purchase_Table obj)
        {
            db.Serial_Number_Purchase_Table.Add(obj);
        }
        public Serial_Number_Purchase_Table find_serial_number_purchase_by_id(int id)
        {
            return db.Serial_Number_Purchase_Table.Find(id);
        }
        /// <summary>
        /// Same lookup as find_serial_number_by_serial_number, run against the purchase-side serial
        /// table.
        /// </summary>
        public Serial_Number_Purchase_Table find_serial_number_purchase_by_serial_number(string serial)
        {
            Serial_Number_Purchase_Table serial_number;
            try
            {
                serial_number = db.Serial_Number_Purchase_Table.FirstOrDefault(x => x.Serial_Number == serial);
            }
            catch (Exception ex)
            {
                serial_number = null;
            }

            return serial_number;
        }
        public void addQuantity(Quantity obj)
        {
            db.Quantities.Add(obj);
        }
        public List<Product> listOfProducts()
        {
            List<Product> products = db.Products.Where(x => x.Is_Active == AppConstant.Active).ToList();
            return products;
        }
        /// <summary>
        /// Searches in memory after AsEnumerable, so Contains is ordinal and case-sensitive,
        /// inactive products are included, and prices are matched as text. Example: ch "12" matches
        /// a label "AB12" or a Price_Trade of 12.50, because that price as text contains "12".
        /// </summary>
        public List<Product> listOfProductsCodeWise(string ch)
        {
            List<Product> products = db.Products.AsEnumerable().Where(x => x.Custom_Label_.Contains(ch) || x.Item_Title.Contains(ch) || x.Price_Normal.ToString().Contains(ch) 
            || x.Price_Others.ToString().Contains(ch) || x.Price_Premium.ToString().Contains(ch) || x.Price_Trade.ToString().Contains(ch)).ToList();
            return products;
        }
        public void addProduct(Product obj)
        {
            db.Products.Add(obj);
        }
        public List<Warehouse> listOfWarehouses()
        {
            List<Warehouse> warehouse = db.Warehouses.Where(x => x.Is_active == AppConstant.Active).ToList();
            return warehouse;
        }
        /// <summary>
        /// Find checks entities this context already tracks before querying, and returns null for
        /// an unknown id.
        /// </summary>
        public Product find(int id)
        {
            return db.Products.Find(id);
        }
        public Quantity findQuantity(int id)
        {
            return db.Quantities.Find(id);
        }
        public Warehouse findWarehouse(int id)
        {
            return db.Warehouses.Find(id);
        }
        public void addWarehouse(Warehouse obj)
        {
            db.Warehouses.Add(obj);
        }
        /// <summary>
        /// Writes every staged add and every change to entities obtained from this instance.
        /// </summary>
        public void save()
        {
            db.SaveChanges();
        }
    }
}
