/*
 * Holds one invoice record: its number, customer, payment method and status, money totals and
 * flags, plus navigation properties to the rows tied to it. Sale_Invoice entries link the invoice
 * to individual Sale lines, while Invoice_Log, Sale_Transaction_History and Serial_Number_Table
 * hold further rows that point back to it. The constructor gives every collection an empty set, so
 * no collection property is null on a new object.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Invoice
    {
        public Invoice()
        {
            this.Invoice_Log = new HashSet<Invoice_Log>();
            this.Sale_Transaction_History = new HashSet<Sale_Transaction_History>();
            this.Sale_Invoice = new HashSet<Sale_Invoice>();
            this.Serial_Number_Table = new HashSet<Serial_Number_Table>();
        }
    
        public int Id { get; set; }
        public int Doc_Type_ID { get; set; }
        public string Invoice_Number { get; set; }
        public int User_ID { get; set; }
        public int Pay_Method_ID { get; set; }
        public string Purchase_Order_Number { get; set; }
        /// <summary>
        /// Customer_ID and the Customer property below are separate properties, and assigning one
        /// does not update the other on this class.
        /// </summary>
        public int Customer_ID { get; set; }
        public string Customer_Note { get; set; }
        public string Private_Note { get; set; }
        /// <summary>
        /// The money fields are decimal, so a sum such as 10.10m + 0.20m stays exactly 10.30m with
        /// no binary rounding.
        /// </summary>
        public decimal Net_Price { get; set; }
        public decimal VAT_20 { get; set; }
        public decimal Gross { get; set; }
        public decimal Global_Discount { get; set; }
        public decimal Total_After_Discount { get; set; }
        public int Pay_Status_ID { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }
        public decimal Amount_Paid { get; set; }
        public decimal Amount_Left { get; set; }
        public decimal Gross_Total { get; set; }
        public decimal Invoice_max_number { get; set; }
        public int Draft { get; set; }
        public string Quote_Number { get; set; }
        public string Item_Sale_Number { get; set; }
        /// <summary>
        /// Unlike the other int flags this one is nullable, so null and 0 are distinct values, and
        /// reading .Value while it is null throws.
        /// </summary>
        public Nullable<int> Show_Details { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Document_Type Document_Type { get; set; }
        public virtual ICollection<Invoice_Log> Invoice_Log { get; set; }
        public virtual ICollection<Sale_Transaction_History> Sale_Transaction_History { get; set; }
        public virtual Payment_Methods Payment_Methods { get; set; }
        public virtual Payment_Status Payment_Status { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<Sale_Invoice> Sale_Invoice { get; set; }
        public virtual ICollection<Serial_Number_Table> Serial_Number_Table { get; set; }
    }
}
