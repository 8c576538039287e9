/*
 * Holds one purchase order to a supplier: its numbers, notes, the ordered sub-total, VAT and
 * total, the received counterparts, and how much is paid and how much is left. It points to the
 * supplier, the ordering user, a payment method, a payment status, a payment priority and an order
 * status. Product lines reach it through PO_Sale_Invoice links, and purchase log entries and
 * purchase-side serial numbers point back to it; the constructor starts those three collections
 * empty.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Collections.Generic;
    
    #pragma warning disable 1591
    
    public partial class Purchase_Order
    {
        public Purchase_Order()
        {
            this.PO_Sale_Invoice = new HashSet<PO_Sale_Invoice>();
            this.Purchase_Log = new HashSet<Purchase_Log>();
            this.Serial_Number_Purchase_Table = new HashSet<Serial_Number_Purchase_Table>();
        }
    
        public int Id { get; set; }
        public int Supplier_Id { get; set; }
        public string Purchase_Number { get; set; }
        public int User_Id { get; set; }
        public int Payment_Method_Id { get; set; }
        public string Supplier_Notes { get; set; }
        public string Private_Notes { get; set; }
        /// <summary>
        /// The ordered figures (Sub_Total, VAT, Total) and the Received_ figures are separate
        /// fields, so changing one set leaves the other as it was.
        /// </summary>
        public decimal Sub_Total { get; set; }
        public decimal VAT { get; set; }
        public decimal Total { get; set; }
        public int Payment_Status_Id { get; set; }
        public int PO_Status_Id { get; set; }
        public decimal Purchase_Number_Max { get; set; }
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
        public int is_Active { get; set; }
        public decimal Received_Sub_Total { get; set; }
        public decimal Received_Total_VAT { get; set; }
        public decimal Received_Total { get; set; }
        public string PO_Invoice_Number { get; set; }
        public decimal Amount_Paid { get; set; }
        public decimal Amount_Left { get; set; }
        public int Payment_Piriority_Id { get; set; }
        /// <summary>
        /// Raw bytes of an attached invoice image, null on a new object until set.
        /// </summary>
        public byte[] Image_Invoice { get; set; }
        public int Draft { get; set; }
    
        public virtual Payment_Methods Payment_Methods { get; set; }
        public virtual Payment_Priority Payment_Priority { get; set; }
        public virtual Payment_Status Payment_Status { get; set; }
        public virtual ICollection<PO_Sale_Invoice> PO_Sale_Invoice { get; set; }
        public virtual ICollection<Purchase_Log> Purchase_Log { get; set; }
        public virtual Purchase_Order_Status Purchase_Order_Status { get; set; }
        public virtual ICollection<Serial_Number_Purchase_Table> Serial_Number_Purchase_Table { get; set; }
        public virtual Supplier Supplier { get; set; }
        public virtual User User { get; set; }
    }
}
