/*
 * Pairs a user_id with a role_id under its own key, with audit columns.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class user_role : ParentTable
    {
        [Key]
        public int user_role_id { get; set; }
        public int user_id { get; set; }
        public int role_id { get; set; }
}
}
