/*
 * Configures the Entity Framework 6 context that the service classes create. It sets the schema
 * and table naming, renames one column and drops one navigation. It declares each relationship
 * here as a required foreign key, with an inverse collection where the principal has one. EF runs
 * OnModelCreating once, when the model is first built, and caches the result for every later
 * instance, so mapping changes apply only after the application restarts.
 */
namespace eSalesPro.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration.Conventions;
    
    // The context that every service owns. It maps the models onto the tables of Database/schema.sql
    // (connection string "Database1Entities" in Web.config) and never creates or changes them.
    public partial class Database1Entities : DbContext
    {
        static Database1Entities()
        {
            // The static constructor runs before any instance is used, so the null initializer is
            // in place before the first query; without it EF6 would apply its default
            // CreateDatabaseIfNotExists initializer.
            Database.SetInitializer<Database1Entities>(null);
        }

        /// <summary>
        /// The name= form makes EF look up only that connection string in the config file and throw
        /// if it is missing, rather than treating the text as a database name.
        /// </summary>
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Entities without an explicit schema map into PostgreSQL's public schema instead of
            // EF6's default dbo.
            modelBuilder.HasDefaultSchema("public");
            // With pluralizing off, each table takes its entity class name: the Customers set
            // reads public.Customer, and Quantities reads public.Quantity.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // C# forbids a member named like its enclosing class, so Quantity holds the value as
            // Quantity1; this points that property back at the column Quantity.
            modelBuilder.Entity<Quantity>().Property(x => x.Quantity1).HasColumnName("Quantity");
            // Account.Suppliers stays out of the model, so EF never loads, tracks or saves
            // anything through it.
            modelBuilder.Entity<Account>().Ignore(x => x.Suppliers);
            // A required relationship with a non-nullable key means each Account needs a Bank_Id
            // naming an existing Bank. The cascade delete convention stays on, so deleting a
            // principal here also makes EF delete the dependents it is tracking.
            modelBuilder.Entity<Account>().HasRequired(x => x.Bank).WithMany(x => x.Accounts).HasForeignKey(x => x.Bank_Id);

            // WithMany() without an argument leaves the principal with no collection, since
            // Customer_Type has none; Supplier to Company works the same way.
            modelBuilder.Entity<Customer>().HasRequired(x => x.Customer_Type).WithMany().HasForeignKey(x => x.Customer_Type_Id);
            modelBuilder.Entity<Supplier>().HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.Company_Id);

            // Each invoice needs a customer, a user, a document type, a payment method and a
            // payment status; each key property ending in _ID is also the column name EF expects.
            modelBuilder.Entity<Invoice>().HasRequired(x => x.Customer).WithMany().HasForeignKey(x => x.Customer_ID);
            modelBuilder.Entity<Invoice>().HasRequired(x => x.User).WithMany(x => x.Invoices).HasForeignKey(x => x.User_ID);
            modelBuilder.Entity<Invoice>().HasRequired(x => x.Document_Type).WithMany().HasForeignKey(x => x.Doc_Type_ID);
            modelBuilder.Entity<Invoice>().HasRequired(x => x.Payment_Methods).WithMany(x => x.Invoices).HasForeignKey(x => x.Pay_Method_ID);
            modelBuilder.Entity<Invoice>().HasRequired(x => x.Payment_Status).WithMany(x => x.Invoices).HasForeignKey(x => x.Pay_Status_ID);

            modelBuilder.Entity<Invoice_Log>().HasRequired(x => x.Customer).WithMany().HasForeignKey(x => x.Customer_ID);
            modelBuilder.Entity<Invoice_Log>().HasRequired(x => x.Invoice).WithMany(x => x.Invoice_Log).HasForeignKey(x => x.Invoice_ID);
            // The key property Payment_Type_ID carries the Payment_Status key, so the column keeps
            // that name.
            modelBuilder.Entity<Invoice_Log>().HasRequired(x => x.Payment_Status).WithMany(x => x.Invoice_Log).HasForeignKey(x => x.Payment_Type_ID);

            // A Sale needs a customer and a product; each Sale_Invoice row requires one invoice
            // and one sale, so an invoice can gather many sales.
            modelBuilder.Entity<Sale>().HasRequired(x => x.Customer).WithMany().HasForeignKey(x => x.Customer_ID);
            modelBuilder.Entity<Sale>().HasRequired(x => x.Product).WithMany(x => x.Sales).HasForeignKey(x => x.Product_ID);
            modelBuilder.Entity<Sale_Invoice>().HasRequired(x => x.Invoice).WithMany(x => x.Sale_Invoice).HasForeignKey(x => x.Invoice_ID);
            modelBuilder.Entity<Sale_Invoice>().HasRequired(x => x.Sale).WithMany(x => x.Sale_Invoice).HasForeignKey(x => x.Sale_ID);
            modelBuilder.Entity<Sale_Transaction_History>().HasRequired(x => x.Invoice).WithMany(x => x.Sale_Transaction_History).HasForeignKey(x => x.Invoice_Id);
            modelBuilder.Entity<Serial_Number_Table>().HasRequired(x => x.Invoice).WithMany(x => x.Serial_Number_Table).HasForeignKey(x => x.Invoice_Id);
            modelBuilder.Entity<Serial_Number_Table>().HasRequired(x => x.Sale).WithMany(x => x.Serial_Number_Table).HasForeignKey(x => x.Sale_Id);

            // Every product needs a Quantity, a Supplier and a category row.
            modelBuilder.Entity<Product>().HasRequired(x => x.Quantity).WithMany(x => x.Products).HasForeignKey(x => x.Quantity_Id);
            modelBuilder.Entity<Product>().HasRequired(x => x.Supplier).WithMany(x => x.Products).HasForeignKey(x => x.Supplier_Id);
            modelBuilder.Entity<Product>().HasRequired(x => x.Product_Categories).WithMany(x => x.Products).HasForeignKey(x => x.Category_Id);
            modelBuilder.Entity<Product_At_Warehouse>().HasRequired(x => x.Product).WithMany(x => x.Product_At_Warehouse).HasForeignKey(x => x.Product_Id);
            modelBuilder.Entity<Product_At_Warehouse>().HasRequired(x => x.Warehouse).WithMany(x => x.Product_At_Warehouse).HasForeignKey(x => x.Warehouse_Id);

            // A purchase order needs six principals: supplier, user, payment method, payment
            // status, payment priority and order status.
            modelBuilder.Entity<Purchase_Order>().HasRequired(x => x.Supplier).WithMany(x => x.Purchase_Order).HasForeignKey(x => x.Supplier_Id);
            modelBuilder.Entity<Purchase_Order>().HasRequired(x => x.User).WithMany(x => x.Purchase_Order).HasForeignKey(x => x.User_Id);
            modelBuilder.Entity<Purchase_Order>().HasRequired(x => x.Payment_Methods).WithMany(x => x.Purchase_Order).HasForeignKey(x => x.Payment_Method_Id);
            modelBuilder.Entity<Purchase_Order>().HasRequired(x => x.Payment_Status).WithMany(x => x.Purchase_Order).HasForeignKey(x => x.Payment_Status_Id);
            // Key properties keep their spellings, such as Payment_Piriority_Id here; column names
            // follow property names, so renaming one changes the column EF queries unless
            // HasColumnName keeps it.
            modelBuilder.Entity<Purchase_Order>().HasRequired(x => x.Payment_Priority).WithMany(x => x.Purchase_Order).HasForeignKey(x => x.Payment_Piriority_Id);
            modelBuilder.Entity<Purchase_Order>().HasRequired(x => x.Purchase_Order_Status).WithMany(x => x.Purchase_Order).HasForeignKey(x => x.PO_Status_Id);
            modelBuilder.Entity<Purchase_Order_Product>().HasRequired(x => x.Product).WithMany(x => x.Purchase_Order_Product).HasForeignKey(x => x.Product_Id);
            modelBuilder.Entity<Purchase_Order_Product>().HasRequired(x => x.Supplier).WithMany(x => x.Purchase_Order_Product).HasForeignKey(x => x.Supplier_Id);
            // Each PO_Sale_Invoice row joins a purchase order to one Purchase_Order_Product row.
            modelBuilder.Entity<PO_Sale_Invoice>().HasRequired(x => x.Purchase_Order).WithMany(x => x.PO_Sale_Invoice).HasForeignKey(x => x.Purchase_Order_Invoice_ID);
            modelBuilder.Entity<PO_Sale_Invoice>().HasRequired(x => x.Purchase_Order_Product).WithMany(x => x.PO_Sale_Invoice).HasForeignKey(x => x.Purchase_Order_Product_ID);
            modelBuilder.Entity<Purchase_Log>().HasRequired(x => x.Payment_Priority).WithMany(x => x.Purchase_Log).HasForeignKey(x => x.Payment_Piriority_ID);
            modelBuilder.Entity<Purchase_Log>().HasRequired(x => x.Payment_Status).WithMany(x => x.Purchase_Log).HasForeignKey(x => x.Payment_Type_ID);
            modelBuilder.Entity<Purchase_Log>().HasRequired(x => x.Purchase_Order).WithMany(x => x.Purchase_Log).HasForeignKey(x => x.Purchase_Order_ID);
            modelBuilder.Entity<Purchase_Log>().HasRequired(x => x.Supplier).WithMany(x => x.Purchase_Log).HasForeignKey(x => x.Supplier_ID);
            // A purchase serial number references its PO_Sale_Invoice row, the purchase order and
            // the order product.
            modelBuilder.Entity<Serial_Number_Purchase_Table>().HasRequired(x => x.PO_Sale_Invoice).WithMany(x => x.Serial_Number_Purchase_Table).HasForeignKey(x => x.PO_Sale_Invoice_Id);
            modelBuilder.Entity<Serial_Number_Purchase_Table>().HasRequired(x => x.Purchase_Order).WithMany(x => x.Serial_Number_Purchase_Table).HasForeignKey(x => x.PO_Id);
            modelBuilder.Entity<Serial_Number_Purchase_Table>().HasRequired(x => x.Purchase_Order_Product).WithMany(x => x.Serial_Number_Purchase_Table).HasForeignKey(x => x.PO_Product_Id);
        }
    
        /// <summary>
        /// DbContext's constructor fills these virtual DbSet properties; each reads the table named
        /// after its entity type, not after the property.
        /// </summary>
        public virtual DbSet<Account> Accounts { get; set; }
        public virtual DbSet<Bank> Banks { get; set; }
        public virtual DbSet<Company> Companies { get; set; }
        public virtual DbSet<Config_Settings> Config_Settings { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<Customer_Type> Customer_Type { get; set; }
        public virtual DbSet<Document_Type> Document_Type { get; set; }
        public virtual DbSet<Invoice> Invoices { get; set; }
        public virtual DbSet<Invoice_Document> Invoice_Document { get; set; }
        public virtual DbSet<Invoice_Log> Invoice_Log { get; set; }
        public virtual DbSet<Item_Sale_Document> Item_Sale_Document { get; set; }
        public virtual DbSet<Payment_Methods> Payment_Methods { get; set; }
        public virtual DbSet<Payment_Priority> Payment_Priority { get; set; }
        public virtual DbSet<Payment_Status> Payment_Status { get; set; }
        public virtual DbSet<PO_Sale_Invoice> PO_Sale_Invoice { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<Product_At_Warehouse> Product_At_Warehouse { get; set; }
        public virtual DbSet<Product_Categories> Product_Categories { get; set; }
        public virtual DbSet<Purchase_Log> Purchase_Log { get; set; }
        public virtual DbSet<Purchase_Order> Purchase_Order { get; set; }
        public virtual DbSet<Purchase_Order_Product> Purchase_Order_Product { get; set; }
        public virtual DbSet<Purchase_Order_Status> Purchase_Order_Status { get; set; }
        public virtual DbSet<Quantity> Quantities { get; set; }
        public virtual DbSet<Quote_Document> Quote_Document { get; set; }
        public virtual DbSet<Sale> Sales { get; set; }
        public virtual DbSet<Sale_Invoice> Sale_Invoice { get; set; }
        public virtual DbSet<Sale_Transaction_History> Sale_Transaction_History { get; set; }
        public virtual DbSet<Serial_Number_Purchase_Table> Serial_Number_Purchase_Table { get; set; }
        public virtual DbSet<Serial_Number_Table> Serial_Number_Table { get; set; }
        public virtual DbSet<Supplier> Suppliers { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Warehouse> Warehouses { get; set; }
    }
}
