/*
 * Role row keyed by role_id, with a name column.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class role
    {
        [Key]
        public int role_id { get; set; }
        public string role_name { get; set; }
    }
}
