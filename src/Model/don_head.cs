/*
 * A row with only a [Key] integer id and a name.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class don_head
    {
        [Key]
        public int don_head_id { get; set; }
        public string don_head_name { get; set; }
    }
}
