/*
 * Audit columns shared by subclasses; UPDT_DATE is nullable, so a row may have no update date.
 */
using System;

namespace eHospital.Model
{
    public class ParentTable
    {
        public string INSR_BY { get; set; }
        public DateTime INSR_DATE { get; set; }
        public string UPDT_BY { get; set; }
        public DateTime? UPDT_DATE { get; set; }
    }
}
