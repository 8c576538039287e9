/*
 * Holds one row of the Config_Settings table, which ConfigServices lists, finds, adds and saves;
 * each property maps to the column of the same name.
 */
namespace eSalesPro.Models
{
    using System;
    
    public partial class Config_Settings
    {
        public int Id { get; set; }
        public byte[] Image { get; set; }
        public string Shop_No { get; set; }
        public string Street_Name { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string Phone_No { get; set; }
        public string Office { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string Website { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Host_Name { get; set; }
        public string Terms_Condition { get; set; }
        public string Terms_Condition_Item_Sale { get; set; }
        public string Company_Number { get; set; }
        public string Vat_Number { get; set; }
        /// <summary>
        /// Card_Percentage is text while Vat_Percentage is an int, so any arithmetic on the card
        /// figure needs parsing first.
        /// </summary>
        public string Card_Percentage { get; set; }
        public int Vat_Percentage { get; set; }
        public int Exclude_Vat { get; set; }
        public int Sold_History { get; set; }
        public int Show_Details { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable, so a new row saved without them set carries
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime Created_at { get; set; }
        public System.DateTime Updated_at { get; set; }
    }
}
