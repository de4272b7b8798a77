using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace eHospital.AppCode
{
    public class Encryption
    {
        /// <summary>
        /// Reads what "openssl enc -aes-256-cbc -pbkdf2 -a -A" writes: Base64 of "Salted__", an
        /// 8-byte salt and the cipher text; key and IV come from PBKDF2-HMAC-SHA256, 10000 rounds.
        /// </summary>
        public static string Decrypt(string cipherText, string key)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var pbkdf2 = new Rfc2898DeriveBytes(key, data.Skip(8).Take(8).ToArray(), 10000, HashAlgorithmName.SHA256))
            using (Aes aes = Aes.Create())
            {
                aes.Key = pbkdf2.GetBytes(32);
                aes.IV = pbkdf2.GetBytes(16);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }
    }
}
