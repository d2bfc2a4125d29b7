/*
 * Writes and reads files holding an XML-serialized object encrypted with Rijndael. Each write
 * draws a fresh random 16-byte salt and a new IV, and Rfc2898DeriveBytes turns the password and
 * salt into the key over 10000 iterations. The file is the salt, then the IV, then the ciphertext;
 * reading takes them in that order, derives the same key and deserializes. Reading needs the same
 * T and password that writing used.
 */
using System.Security.Cryptography;
using Cymevio.Common.IO;
using Cymevio.Common.Serialization;
using Cymevio.Framework.Data;
using Cymevio.Common.Framework;
using System.IO;
using System.Xml.Serialization;

namespace Cymevio.Common.Framework
{
    /// <summary>
    /// Serializes an object to XML and encrypts it with Rijndael under a key derived from a
    /// password; the file starts with the salt and the IV.
    /// </summary>
    public class RijndaelHelper
    {
        private const int SaltSize = 16;
        /// <summary>
        /// Both values must match between writing and reading, since the reader derives the key
        /// with them; changing either makes earlier files unreadable.
        /// </summary>
        private const int Iterations = 10000;

        public static RijndaelHelper Create()
        {
            return new RijndaelHelper();
        }

        public void SerializeAndEncryptFile<T>(T obj, string filePath, string password)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (RijndaelManaged rijndael = CreateRijndael(password, salt))
            using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                // The IV is stored in the clear after the salt; only the key must stay secret.
                rijndael.GenerateIV();
                file.Write(salt, 0, salt.Length);
                file.Write(rijndael.IV, 0, rijndael.IV.Length);
                // Disposing the CryptoStream writes the final padded block; without it the file
                // would end short.
                using (CryptoStream crypto = new CryptoStream(file, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    new XmlSerializer(typeof(T)).Serialize(crypto, obj);
                }
            }
        }

        /// <summary>
        /// Another password than the one the file was written with throws.
        /// </summary>
        public T DeserializeAndDecryptFile<T>(string filePath, string password)
        {
            using (FileStream file = File.OpenRead(filePath))
            {
                byte[] salt = new byte[SaltSize];
                file.Read(salt, 0, salt.Length);
                using (RijndaelManaged rijndael = CreateRijndael(password, salt))
                {
                    // Block size in bytes: the default 128 bits gives 16, the length the writer
                    // stored.
                    byte[] iv = new byte[rijndael.BlockSize / 8];
                    file.Read(iv, 0, iv.Length);
                    rijndael.IV = iv;
                    using (CryptoStream crypto = new CryptoStream(file, rijndael.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        return (T)new XmlSerializer(typeof(T)).Deserialize(crypto);
                    }
                }
            }
        }

        private static RijndaelManaged CreateRijndael(string password, byte[] salt)
        {
            RijndaelManaged rijndael = new RijndaelManaged();
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, Iterations))
            {
                // Key length in bytes: the default 256-bit key takes 32 derived bytes.
                rijndael.Key = key.GetBytes(rijndael.KeySize / 8);
            }
            return rijndael;
        }
    }
}
