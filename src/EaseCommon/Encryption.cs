using System;
using System.Security.Cryptography;
using System.Text;

namespace EaseCommon
{
    public static class Encryption
    {
        /// <summary>
        /// The program's encryption key is hidden like the database passwords; this placeholder
        /// stands in for it.
        /// </summary>
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// Encrypts the value with AES under the SHA-256 hash of the key. The result is Base64 text
        /// of a random IV followed by the cipher text, so the same value encrypts differently each
        /// time. A 30-character value gives 64 characters, well within VARCHAR (255).
        /// </summary>
        public static string Encrypt(string value)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(EncryptionKey));
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(value);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    aes.IV.CopyTo(result, 0);
                    cipher.CopyTo(result, aes.IV.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }
    }
}
