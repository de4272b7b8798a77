/*
 * Mirrors expense_reg's fields, plus exp_reg_id, under its own key. It does not derive from
 * ParentTable, so it keeps only the update columns and not the insert ones.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class expense_reg_hist
    {
        [Key]
        public int exp_reg_hist_id { get; set; }
        public int exp_reg_id { get; set; }
        public int exp_type_id { get; set; }
        public string exp_narration { get; set; }
        public int exp_amount { get; set; }
        public DateTime exp_date { get; set; }

        public string UPDT_BY { get; set; }
        public DateTime? UPDT_DATE { get; set; }
    }
}
