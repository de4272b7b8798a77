/*
 * Section row keyed by section_id; section_detail carries a matching int field.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class section
    {
        [Key]
        public int section_id { get; set; }
        public string section_name { get; set; }
    }
}
