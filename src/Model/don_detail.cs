/*
 * A row with a [Key] integer id, a name and an integer don_head_id, stored as a plain column.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class don_detail
    {
        [Key]
        public int don_detail_id { get; set; }
        public string don_detail_name { get; set; }
        public int don_head_id { get; set; }
    }
}
