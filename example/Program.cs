/*
 * Two separate contexts are used: the first stores a doctor, a patient and a referral row, and the
 * second reads the referral back by the patient's key and then loads the doctor and patient it
 * points to. Keys are generated by the database, so the order of saves matters.
 */
using System;
using System.Linq;
using eHospital.Model;

namespace eHospital.Example
{
    /// <summary>
    /// Registers a doctor, a patient and the patient's referral to the doctor, then reads them back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var patient = new patient_info { patient_name = "Ali Raza", patient_age = "42", date = DateTime.Today, INSR_DATE = DateTime.Now };
            using (var db = new ApplicationDBContext())
            {
                // DbSet.Add returns the same object it was given, so doctor.dr_id gets its
                // generated value on the next SaveChanges.
                var doctor = db.doctors.Add(new doctor { dr_name = "Dr. Sana Iqbal", dr_spec = "Cardiology" });
                db.patient_Infos.Add(patient);
                // This save must come first, because the referral below copies
                // patient.patient_info_id and doctor.dr_id, and both are still 0 until the rows
                // are inserted.
                db.SaveChanges();
                db.patient_Refs.Add(new patient_ref { patient_info_id = patient.patient_info_id, referred_to_dr = doctor.dr_id,
                    move_to_room_no = "12", checkup_fee = 500, INSR_DATE = DateTime.Now });
                db.SaveChanges();
            }
            // A fresh context tracks nothing yet, so the lookups below query the database.
            using (var db = new ApplicationDBContext())
            {
                // Single throws if this patient has no referral or more than one.
                var referral = db.patient_Refs.Single(r => r.patient_info_id == patient.patient_info_id);
                var patientRead = db.patient_Infos.Find(referral.patient_info_id);
                var doctor = db.doctors.Find(referral.referred_to_dr);
                Console.WriteLine("Patient " + patientRead.patient_info_id + ": " + patientRead.patient_name + ", age " + patientRead.patient_age);
                Console.WriteLine("Referred to " + doctor.dr_name + " (" + doctor.dr_spec + "), room " + referral.move_to_room_no + ", fee " + referral.checkup_fee);
            }
        }
    }
}
