using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// The licence encryption: DES over UTF-8 text, Base64 outside, with the first eight characters
    /// of the caller's key and a fixed IV, so the same text and key always give the same result.
    /// Unlike Cryptographys.Cryptography, a failure is not hidden: for a text other than the empty
    /// one (which stays empty), a key shorter than eight characters, or text that was not encrypted
    /// with the key, throws.
    /// </summary>
    public class Encryption
    {
        private static readonly byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };

        public static string Encrypt(string stringToEncrypt, string sEncryptionKey)
        {
            if (stringToEncrypt == "") return "";
            byte[] bytesKey = Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(bytesKey, IV), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }

        public static string Decrypt(string stringToDecrypt, string sEncryptionKey)
        {
            if (stringToDecrypt == "") return "";
            byte[] bytesKey = Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            byte[] inputByteArray = Convert.FromBase64String(stringToDecrypt);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateDecryptor(bytesKey, IV), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}

/// <summary>
/// Most pages name the licence encryption without "using Common;"; this is the same class under
/// the global namespace.
/// </summary>
public class Encryption : Common.Encryption
{
}
