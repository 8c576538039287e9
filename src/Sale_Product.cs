/*
 * Links one product to one sale with a decimal quantity, which allows fractional amounts, and
 * records creation and update times and an integer active flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace eSalesPro.Models
{
    public class Sale_Product
    {
        public int Id { get; set; }
        public int Sale_ID { get; set; }
        public int Product_ID { get; set; }
        public decimal Quantity { get; set; }
        public DateTime Created_at { get; set; }
        public DateTime Updated_at { get; set; }
        public int Is_Active { get; set; }

        public virtual Product Product { get; set; }
        public virtual Sale Sale { get; set; }
    }
}
