/*
 * A row that repeats don_reg's fields under its own [Key] along with the don_reg_id. It does not
 * inherit ParentTable; instead it adds UPDT_BY and a nullable UPDT_DATE, which may stay empty.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class don_reg_hist
    {
        [Key]
        public int don_reg_hist_id { get; set; }
        public int don_reg_id { get; set; }
        public int don_detail_id { get; set; }
        public string don_narration { get; set; }
        public int don_amount { get; set; }
        public DateTime don_date { get; set; }

        public string UPDT_BY { get; set; }
        public DateTime? UPDT_DATE { get; set; }
    }
}
