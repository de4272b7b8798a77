/*
 * These tests check that Utility.ConnectionString holds the decrypted connection string and that
 * Connection.myconnection carries the same value. They also check that Encryption.Decrypt throws,
 * rather than returning text, for data encrypted under another pass phrase.
 */
using System;
using eHospital.AppCode;
using Xunit;

namespace eHospital.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ShippedConfigGivesTheDecryptedConnectionString()
        {
            Assert.Contains("Data Source=localhost;", Utility.ConnectionString);
            Assert.Contains("Initial Catalog=ehospital; user=ehospital; password=ehospital_pw;", Utility.ConnectionString);
            // Equality here shows that Connection.myconnection has been filled with the decrypted
            // value.
            Assert.Equal(Utility.ConnectionString, Connection.myconnection);
        }

        [Fact]
        public void ValueNotMadeWithTheKeyDoesNotDecrypt()
        {
            // "ehospital" made with openssl under the pass phrase "other".
            Assert.ThrowsAny<Exception>(() => Encryption.Decrypt("U2FsdGVkX19AHqcdoNjONBj6JsaBiDvI3ma5y761Qog=", "<CONFIG_DECRYPTION_KEY>"));
        }
    }
}
