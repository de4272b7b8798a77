/*
 * Patient row keyed by patient_info_id with audit columns; patient_age is stored as text, and date
 * is a non-nullable DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eHospital.Model
{
    public class patient_info : ParentTable
    {
        [Key]
        public int patient_info_id { get; set; }
        public string patient_name { get; set; }
        public string patient_age { get; set; }
        public DateTime date { get; set; }
        public string mobile { get; set; }
        public string address { get; set; }
    }
}
