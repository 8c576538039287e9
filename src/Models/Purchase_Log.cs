/*
 * Holds one entry tied to a purchase order and a supplier, with total, credit and debit amounts, a
 * status, and a Custom_Date kept apart from the creation stamps. It also links to a payment status
 * and a payment priority.
 */
namespace eSalesPro.Models
{
    using System;
    
    #pragma warning disable 1591
    
    public partial class Purchase_Log
    {
        public int Id { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
        public decimal Total_Amount { get; set; }
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public System.DateTime Custom_Date { get; set; }
        public int Status { get; set; }
        public int Payment_Type_ID { get; set; }
        /// <summary>
        /// Payment_Piriority_ID keeps this spelling, and renaming it changes the property name that
        /// every caller uses.
        /// </summary>
        public int Payment_Piriority_ID { get; set; }
        public int Purchase_Order_ID { get; set; }
        public int Supplier_ID { get; set; }
    
        public virtual Payment_Priority Payment_Priority { get; set; }
        public virtual Payment_Status Payment_Status { get; set; }
        public virtual Purchase_Order Purchase_Order { get; set; }
        public virtual Supplier Supplier { get; set; }
    }
}
