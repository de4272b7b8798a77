/*
 * Expense entry keyed by exp_reg_id with audit columns; exp_type_id is a plain int with no
 * declared relationship, and exp_amount is an int.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class expense_reg : ParentTable
    {
        [Key]
        public int exp_reg_id { get; set; }
        public int exp_type_id { get; set; }
        public string exp_narration { get; set; }
        public int exp_amount { get; set; }
        public DateTime exp_date { get; set; }
    }
}
