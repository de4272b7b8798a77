/*
 * Doctor row keyed by dr_id, holding dr_name and dr_spec text.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class doctor
    {
        [Key]
        public int dr_id { get; set; }
        public string dr_name { get; set; }
        public string dr_spec { get; set; }
    }
}
