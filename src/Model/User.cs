/*
 * Account row keyed by user_id with ParentTable audit columns; isActive is a plain flag stored
 * beside email, user_name and password.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class user : ParentTable
    {
        [Key]
        public int user_id { get; set; }
        public string email { get; set; }
        public string user_name { get; set; }
        public string password { get; set; }
        public bool isActive { get; set; }
    }
}
