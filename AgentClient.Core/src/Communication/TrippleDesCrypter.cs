/*
 * Encrypts and decrypts strings with Triple DES, using the key and IV given at construction.
 * Encrypt turns the text into bytes with the system default encoding, encrypts it and returns
 * Base64, and Decrypt reverses those steps. Both public string methods catch every failure and
 * return an empty string, so a failed call looks the same as an empty secret.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AgentClient.Core.Communication
{
    public class TrippleDesCrypter
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        /// <summary>
        /// Both arrays are kept as given. They must be valid Triple DES sizes (16- or 24-byte key,
        /// 8-byte IV), or each call fails and returns an empty string.
        /// </summary>
        public TrippleDesCrypter(byte[] key, byte[] iv)
        {
            this.key = key;
            this.iv = iv;
        }

        public string Encrypt(string secret)
        {
            try
            {
                return Convert.ToBase64String(EncryptToByteArray(secret));
            }
            catch
            {
                return string.Empty;
            }
        }

        private byte[] EncryptToByteArray(string secret)
        {
            try
            {
                var ms = new MemoryStream();
                var cryptStream = new CryptoStream(ms, new TripleDESCryptoServiceProvider().CreateEncryptor(key, iv), CryptoStreamMode.Write);
                // Encoding.Default depends on the machine's code page, so Decrypt gives back the
                // same text only under the same default encoding.
                var arrBytes = Encoding.Default.GetBytes(secret);
                cryptStream.Write(arrBytes, 0, arrBytes.Length);
                // Writes the padded last block before the stream is read. The output is a multiple
                // of 8 bytes: a 5-byte input gives 8 bytes, and an 8-byte input gives 16.
                cryptStream.FlushFinalBlock();

                var returnBytes = ms.ToArray();
                cryptStream.Close();
                ms.Close();

                return returnBytes;
            }
            catch (CryptographicException exception)
            {
                throw new Exception("Encrypt failed", exception);
            }
        }

        public string Decrypt(string secret)
        {
            try {
                // Input that isn't valid Base64 throws FormatException here and also ends as an
                // empty string.
                return Decrypt(Convert.FromBase64String(secret));
            }
            catch
            {
                return string.Empty;
            }
        }
        internal string Decrypt(byte[] secret)
        {
            try
            {
                var ms = new MemoryStream(secret);
                var cryptStream = new CryptoStream(ms, new TripleDESCryptoServiceProvider().CreateDecryptor(key, iv), CryptoStreamMode.Read);
                // Plaintext is never longer than its ciphertext, so a buffer of ciphertext length
                // holds it. The loop reads until the stream returns 0.
                var resultBytes = new byte[secret.Length];
                var total = 0;
                int read;
                while ((read = cryptStream.Read(resultBytes, total, resultBytes.Length - total)) > 0)
                {
                    total += read;
                }
                // The whole buffer is decoded, including unfilled zero bytes. For a 5-character
                // secret in 8 bytes of ciphertext, 3 trailing NULs are removed, along with any NUL
                // that was in the original text.
                var result = Encoding.Default.GetString(resultBytes);
                return result.Replace("\0", string.Empty);
            }
            catch (CryptographicException exception)
            {
                throw new Exception("Decrypt failed", exception);
            }
        }
    }
}
