/*
 * These tests run against the server named by Utility.ConnectionString. The static constructor
 * drops the ehospital database before the first test in this class, so no tables or rows from
 * earlier runs remain. Each test writes through one context and then checks through a new one, so
 * every read goes to the database rather than to tracked objects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using eHospital.AppCode;
using eHospital.Model;
using MySql.Data.MySqlClient;
using Xunit;

namespace eHospital.Tests
{
    public class DatabaseTests
    {
        static DatabaseTests()
        {
            // The database name is emptied so the connection opens on the server without selecting
            // the database it is about to drop.
            var server = new MySqlConnectionStringBuilder(Utility.ConnectionString) { Database = "" };
            using (var connection = new MySqlConnection(server.ConnectionString))
            {
                connection.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS ehospital", connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void FirstUseCreatesEveryTableAndEachSetFindsItsRowByKey()
        {
            // Every generic property of the context is taken as a set, and one blank instance of
            // its entity type is made. The count check then pins the number of sets at 16.
            var rows = typeof(ApplicationDBContext).GetProperties().Where(p => p.PropertyType.IsGenericType)
                .Select(p => Activator.CreateInstance(p.PropertyType.GetGenericArguments()[0])).ToList();
            Assert.Equal(16, rows.Count);
            using (var db = new ApplicationDBContext())
            {
                foreach (var row in rows)
                {
                    // Only non-nullable DateTime properties are set. Their default of year 1 lies
                    // below the range MySQL supports for DATETIME, while DateTime? properties stay
                    // null.
                    foreach (var date in row.GetType().GetProperties().Where(p => p.PropertyType == typeof(DateTime)))
                        date.SetValue(row, DateTime.Today);
                    db.Set(row.GetType()).Add(row);
                }
                // A single save inserts all 16 rows and writes each generated key back into its
                // object.
                db.SaveChanges();
            }
            using (var db = new ApplicationDBContext())
                foreach (var row in rows)
                {
                    // Single throws unless the entity has exactly one property marked [Key].
                    object key = row.GetType().GetProperties().Single(p => p.IsDefined(typeof(KeyAttribute), false)).GetValue(row);
                    // A key of 0 would mean the generated id was never read back after the insert.
                    Assert.NotEqual(0, key);
                    Assert.NotNull(db.Set(row.GetType()).Find(key));
                }
        }

        [Fact]
        public void RecordIsFilteredChangedAndRemoved()
        {
            var added = new user { email = "a@ward.test", user_name = "Ann", password = "pw", isActive = true,
                INSR_BY = "admin", INSR_DATE = new DateTime(2026, 12, 13, 10, 30, 0) };
            using (var db = new ApplicationDBContext())
            {
                db.users.Add(added);
                db.SaveChanges();
            }
            using (var db = new ApplicationDBContext())
            {
                // This filter combines a string comparison and a bool column with AND.
                var found = db.users.Single(u => u.email == added.email && u.isActive);
                // UPDT_DATE is expected to be null because the row was saved without one.
                Assert.Equal(new object[] { added.user_id, "Ann", "pw", "admin", added.INSR_DATE, null },
                    new object[] { found.user_id, found.user_name, found.password, found.INSR_BY, found.INSR_DATE, found.UPDT_DATE });
                found.isActive = false;
                // The new update date is one day after INSR_DATE, which the next block checks.
                found.UPDT_DATE = added.INSR_DATE.AddDays(1);
                db.SaveChanges();
            }
            using (var db = new ApplicationDBContext())
            {
                var changed = db.users.Find(added.user_id);
                Assert.False(changed.isActive);
                Assert.Equal(added.INSR_DATE.AddDays(1), changed.UPDT_DATE);
                db.users.Remove(changed);
                db.SaveChanges();
                // FirstOrDefault queries the database again, so null proves the DELETE reached the
                // table.
                Assert.Null(db.users.FirstOrDefault(u => u.user_id == added.user_id));
            }
        }

        [Fact]
        public void SortedDescendingWithLimitGivesTheLastRow()
        {
            using (var db = new ApplicationDBContext())
            {
                foreach (string name in new[] { "Baig", "Chand", "Abbas" })
                    db.doctors.Add(new doctor { dr_name = name, dr_spec = "ENT" });
                db.SaveChanges();
                // Sorted descending by name, the three rows are Chand, Baig and Abbas, so First
                // gives Chand. It only does so if ORDER BY stays in the same SELECT as the LIMIT.
                Assert.Equal("Chand", db.doctors.Where(d => d.dr_spec == "ENT").OrderByDescending(d => d.dr_name).First().dr_name);
            }
        }
    }
}
