/*
 * Voucher row with audit columns linking a patient_info_id to a section_detail_id; fee and dis are
 * separate ints with no computed total.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class patients_voucher :ParentTable
    {
        [Key]
        public int patients_voucher_id { get; set; }
        public int patient_info_id { get; set; }
        public int section_detail_id { get; set; }
        public int fee { get; set; }
        public int dis { get; set; }
        public string comments { get; set; }
    }
}
