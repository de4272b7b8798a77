/*
 * Builds the database connection string once, on first use of Utility, from an XML file of
 * encrypted values, and publishes it through ConnectionString and Connection.myconnection. The
 * file is looked for beside the application, then at the root of drive C. If neither file exists,
 * or a value fails to decrypt, the static constructor throws and Utility cannot be used.
 * ApplicationDBContext reads ConnectionString, so creating a context runs this code.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace eHospital.AppCode
{
    public class Utility
    {
        #region Configuration
        public static string ConnectionString { get; set; }
        #endregion

        #region Connection Detail
        private static string filePath;
        private static bool isMock = false;

        static Utility()
        {
            filePath = AppDomain.CurrentDomain.BaseDirectory + "\\ConnectionConfig.xml";
            ReadConnection();
        }

        private static void ReadConnection()
        {
            string serverName = string.Empty;
            string database = string.Empty;
            string username = string.Empty;
            string password = string.Empty;

            if (!System.IO.File.Exists(filePath))
            {
                //if file not found in application folder then look for it at the root of drive C
                filePath = @"C:\ConnectionConfig.xml";
            }

            if (System.IO.File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                // The absolute path matches only a root element named ConnectionString, so the
                // loop runs at most once.
                XmlNodeList nodeList = doc.SelectNodes("/ConnectionString");
                foreach (XmlNode node in nodeList)
                {
                    // A missing child element also throws inside this try, so it produces the same
                    // generic message as a decryption failure.
                    try
                    {
                        serverName = Encryption.Decrypt(node["ServerName"].InnerText, "<CONFIG_DECRYPTION_KEY>");
                        database = Encryption.Decrypt(node["DatabaseName"].InnerText, "<CONFIG_DECRYPTION_KEY>");
                        username = Encryption.Decrypt(node["Username"].InnerText, "<CONFIG_DECRYPTION_KEY>");
                        password = Encryption.Decrypt(node["Password"].InnerText, "<CONFIG_DECRYPTION_KEY>");
                    }
                    catch
                    {
                        throw new Exception("Unable to decrypt DB connection configuration");
                    }
                }
            }
            else
            {
                throw new Exception("Config file not found at :" + filePath);
            }

            // For server h and database d, this gives "Data Source=h; … port=3306; … Initial
            // Catalog=d; …".
            ConnectionString =
                  @"Data Source=" + serverName + "; Connection Timeout=60; port=3306; Allow User Variables=True; charset=utf8; Initial Catalog=" + database + "; user=" + username + "; password=" + password + ";";

            Connection.myconnection = ConnectionString;
        }
        #endregion
    }
}
