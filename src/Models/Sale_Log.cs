/*
 * Holds one log entry for a Sale: a total amount with separate credit and debit values, a payment
 * method, an invoice number, a status, and creation, update and custom dates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace eSalesPro.Models
{
    public class Sale_Log
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public DateTime Created_at { get; set; }
        public DateTime Updated_at { get; set; }
        /// <summary>
        /// Is_Active is an int, not a bool, so it can hold values other than 0 and 1.
        /// </summary>
        public int Is_Active { get; set; }
        public decimal Total_Amount { get; set; }
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }

        public DateTime Custom_Date { get; set; }
        public int Payment_Type_ID { get; set; }
        public int Invoice_Number { get; set; }
        public int Status { get; set; }

        public virtual Payment_Methods Payment_Methods { get; set; }

        public virtual Sale Sale { get; set; }
    }
}
