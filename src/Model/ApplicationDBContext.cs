/*
 * Entity Framework context for a MySQL database, set up through MySqlEFConfiguration, with one set
 * for each model class. It passes Utility.ConnectionString to the base constructor. Creating a
 * context therefore runs Utility's static constructor, and fails if the config file is missing or
 * cannot be decrypted.
 */
using MySql.Data.EntityFramework;
using System.Data.Entity;
using eHospital.AppCode;

namespace eHospital.Model
{
    [DbConfigurationType(typeof(MySqlEFConfiguration))]
    public class ApplicationDBContext : DbContext
    {
        public ApplicationDBContext() : base(Utility.ConnectionString)
        {
            //to avoid circular reference
            this.Configuration.ProxyCreationEnabled = false;
            // With proxies and lazy loading off, entities are plain model instances, so related
            // rows must be queried explicitly.
            this.Configuration.LazyLoadingEnabled = false;
        }

        public DbSet<user> users { get; set; }
        public DbSet<user_role> user_Roles { get; set; }
        public DbSet<role> roles { get; set; }
        public DbSet<doctor> doctors { get; set; }
        public DbSet<patient_info> patient_Infos { get; set; }
        public DbSet<patient_ref> patient_Refs { get; set; }
        public DbSet<section> sections { get; set; }
        public DbSet<section_detail> section_Details { get; set; }
        public DbSet<patients_voucher> patients_Vouchers { get; set; }
        public DbSet<expense_type> expense_Types { get; set; }
        public DbSet<expense_reg> expense_Regs { get; set; }
        public DbSet<expense_reg_hist> expense_Reg_Hists { get; set; }
        public DbSet<don_head> don_Heads { get; set; }
        public DbSet<don_detail> don_Details { get; set; }
        public DbSet<don_reg> don_Regs { get; set; }
        public DbSet<don_reg_hist> don_Reg_Hists { get; set; }
    }
}
