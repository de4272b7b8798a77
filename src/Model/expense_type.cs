/*
 * Expense category keyed by exp_type_id, with a name column.
 */
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class expense_type
    {
        [Key]
        public int exp_type_id { get; set; }
        public string exp_type_name { get; set; }
    }
}
