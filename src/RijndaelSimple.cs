/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, using a key and IV built entirely from
 * the class's static fields. Because of that, Encrypt's Base64 output can be read back by Decrypt
 * only while those fields stay unchanged. Both methods repeat the same derivation:
 * PasswordDeriveBytes turns the fields into key bytes, and the ASCII bytes of CompanyName serve as
 * the IV. Text goes in as UTF-8 and comes out as Base64, and the reverse on decryption.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace FentaTra
{
    public class RijndaelSimple
    {
        /// <summary>
        /// These fields are key material, not display text: changing any of them changes the
        /// derived key or IV and makes earlier ciphertext unreadable.
        /// </summary>
        static string ApplicationName = "Milalio Record Manager";
        static string DeviceName = "Record Manager";
        static string DeveloperInitials = "SHA1";
        static int ApplicationMajorVersion = 2;
        static string CompanyName = "Milalio Communications";
        static int ApplicationMinorVersion = 1008;

        public static string Encrypt(string plainText)
        {
            var saltValueBytes = Encoding.ASCII.GetBytes(CompanyName);
            var deviceNameBytes = Encoding.ASCII.GetBytes(DeviceName);
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // The password is ApplicationName, the salt is the ASCII bytes of DeviceName, the hash
            // name is DeveloperInitials and ApplicationMajorVersion is the iteration count.
            var password = new PasswordDeriveBytes(ApplicationName, deviceNameBytes,
                                                  DeveloperInitials,
                                                  ApplicationMajorVersion);

            var keyBytes = password.GetBytes(ApplicationMinorVersion / 8);

            var symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC };

            var encryptor = symmetricKey.CreateEncryptor(keyBytes, saltValueBytes);

            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // FlushFinalBlock pads and writes the last block; the MemoryStream is copied only
            // after it, otherwise the final block would be missing from the output.
            cryptoStream.FlushFinalBlock();

            var cipherTextBytes = memoryStream.ToArray();

            memoryStream.Close();
            cryptoStream.Close();

            var cipherText = Convert.ToBase64String(cipherTextBytes);
            return cipherText;
        }

        public static string Decrypt(string cipherText)
        {
            var saltValueBytes = Encoding.ASCII.GetBytes(CompanyName);
            var deviceNameBytes = Encoding.ASCII.GetBytes(DeviceName);
            // FromBase64String throws FormatException on input that is not Base64, before any
            // decryption starts.
            var cipherTextBytes = Convert.FromBase64String(cipherText);

            var password = new PasswordDeriveBytes(ApplicationName, deviceNameBytes,
                                                   DeveloperInitials,
                                                   ApplicationMajorVersion);

            var keyBytes = password.GetBytes(ApplicationMinorVersion / 8);

            var symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC };

            var decryptor = symmetricKey.CreateDecryptor(keyBytes, saltValueBytes);

            var memoryStream = new MemoryStream(cipherTextBytes);
            var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            // With the default padding the plaintext is never longer than the ciphertext, so a
            // buffer of the ciphertext's length is enough; only the first decryptedByteCount bytes
            // are decoded.
            var plainTextBytes = new byte[cipherTextBytes.Length];

            var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            var plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            return plainText;
        }
    }
}
