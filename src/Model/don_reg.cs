/*
 * An entry with a [Key] id, a don_detail_id, a narration, an integer amount and a date, plus
 * whatever members ParentTable adds.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class don_reg : ParentTable
    {
        [Key]
        public int don_reg_id { get; set; }
        public int don_detail_id { get; set; }
        public string don_narration { get; set; }
        public int don_amount { get; set; }
        public DateTime don_date { get; set; }
    }
}
