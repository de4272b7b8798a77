/*
 * Referral row with audit columns; patient_info_id and referred_to_dr are plain ints with no
 * declared relationships.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class patient_ref : ParentTable
    {
        [Key]
        public int patient_ref_id { get; set; }
        public int patient_info_id { get; set; }
        public int referred_to_dr { get; set; }
        public string move_to_room_no { get; set; }
        public int checkup_fee { get; set; }
    }
}
