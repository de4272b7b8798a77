/*
 * Named entry belonging to a section through the plain int section_id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eHospital.Model
{
    public class section_detail
    {
        /// <summary>
        /// With Identity, the database assigns this key on insert, so a value set before saving is
        /// not used.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int section_detail_id { get; set; }
        public string section_detail_name { get; set; }
        public int section_id { get; set; }
    }
}
