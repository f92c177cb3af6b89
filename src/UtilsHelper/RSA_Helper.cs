using System;
using System.Security.Cryptography;
using System.Text;
using 销量与排名;

namespace UtilsHelper
{
    /// <summary>
    /// Encrypts the remembered password with an RSA key made on first use and kept in the
    /// personal folder, so it decrypts again in a later run.
    /// </summary>
    class RSA_Helper
    {
        private static readonly string keyFile = Utility.getPersonalPath() + "rsa.xml";

        private static RSACryptoServiceProvider GetKey()
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            string key = Utility.getContentFromFile(keyFile);
            if (string.IsNullOrEmpty(key))
            {
                Utility.setContentToFile(keyFile, rsa.ToXmlString(true));
            }
            else
            {
                rsa.FromXmlString(key);
            }
            return rsa;
        }

        public string Encrypto(string text)
        {
            using (RSACryptoServiceProvider rsa = GetKey())
            {
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
            }
        }

        /// <summary>
        /// Gives "" for text that this key did not encrypt.
        /// </summary>
        public string Decrypto(string text)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = GetKey())
                {
                    return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
