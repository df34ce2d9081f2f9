using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SecurityHelper
{
    /// <summary>
    /// Command text between client and service: AES-256-CBC, key = SHA-256 of a fixed phrase,
    /// a random IV before the cipher text, the whole as Base64; the text itself is UTF-8.
    /// </summary>
    public class SecurityClass
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("RankSystem.SecurityClass"));

        public static string EncryptString(string text)
        {
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.Key = Key;
                aes.GenerateIV();
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DecryptString(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
        }
    }
}
