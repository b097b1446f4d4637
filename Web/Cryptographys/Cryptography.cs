/*
 * Reads the "DBConnection" connection string from configuration, treats it as Base64 DES
 * ciphertext and returns the plaintext. Encrypt and Decrypt are inverses: both build the key the
 * same way and use the same fixed IV, so text encrypted with one key decrypts only with a key
 * whose first eight characters give the same UTF-8 bytes. Either method returns an empty string
 * instead of throwing when something inside its try fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Configuration;

namespace Cryptographys
{
   public class Cryptography
    {

        public static string GetDecryptedConnectionString()
        {
            string conStr = ConfigurationManager.ConnectionStrings["DBConnection"].ToString();
            // Only the first eight characters of this key literal are used by Decrypt.
            return Decrypt(conStr, "ENCRYPTION_KEY");
        }

        public static string Encrypt(string stringToEncrypt, string sEncryptionKey)
        {
            byte[] bytesKey = new byte[0];
            byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };
            try
            {
                // The key is the UTF-8 bytes of the first eight characters, so "abcdefghij" gives
                // the 8 bytes of "abcdefgh". A key shorter than eight characters makes Substring
                // throw, and non-ASCII characters give more than 8 bytes, which DES rejects. Both
                // cases end in the catch and return an empty string.
                bytesKey = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(bytesKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // Pads and writes the final block, so the output is a whole number of 8-byte
                // blocks. For example, 5 input bytes give 8 cipher bytes, which become 12 Base64
                // characters.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string Decrypt(string stringToDecrypt, string sEncryptionKey)
        {
            byte[] bytesKey = new byte[0];
            byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };
            // This runs before the try, so a null input throws rather than returning an empty
            // string.
            byte[] inputByteArray = new byte[stringToDecrypt.Length];
            try
            {
                bytesKey = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                // Input that is not valid Base64 throws FormatException here, which becomes an
                // empty result.
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream crytoStream = new CryptoStream(memoryStream, cryptoProvider.CreateDecryptor(bytesKey, IV), CryptoStreamMode.Write);
                crytoStream.Write(inputByteArray, 0, inputByteArray.Length);
                // A wrong key usually fails the padding check here, and the catch turns that into
                // an empty string.
                crytoStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
    }
}
