using System;
using System.Data.Common;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;


namespace Setup
{
    public class CryptoSamoZaComputerId
    {
        /// <summary>
        /// Mask that Xor applies to every byte. A zero mask makes Xor an identity apart from the
        /// ASCII conversion.
        /// </summary>
        private readonly byte _xor;

        /// <summary>
        /// The mask is 33 plus the decimal digit sum of key, and byte arithmetic wraps modulo 256
        /// in the default unchecked context. For example, 5034 gives 33+5+0+3+4 = 45, and 0 gives a
        /// zero mask.
        /// </summary>
        public CryptoSamoZaComputerId(int key)
        {
            if (key == 0) { _xor = 0; return; }
            _xor = 0b00100001; //  33
            // The loop adds every digit except the most significant one, which the line after the
            // loop adds. A single-digit key skips the loop entirely.
            for (; key / 10 != 0; key /= 10)
                _xor += (byte)(key % 10);
            _xor += (byte)key;
        }
        public static readonly byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
        public static byte[] SharedSecretBArr => Encoding.ASCII.GetBytes("SHARED_SECRET_PLACEHOLDER");
        /// <summary>
        /// Encodes as ASCII first, so non-ASCII characters become '?' before masking. Applying Xor
        /// twice with the same mask restores ASCII text only while the mask is below 128, because
        /// higher output bytes decode back as '?'.
        /// </summary>
        public string Xor(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] ^= _xor;
            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Builds a new derivation object on each access, so every caller reads from the start of
        /// the derived byte stream and gets the same key bytes.
        /// </summary>
        public static Rfc2898DeriveBytes RfcKey => new Rfc2898DeriveBytes(
            "SHARED_SECRET_PLACEHOLDER",
            Salt);

        /// <summary>
        /// Pulls KeySize/8 bytes, for example 32 for the default 256-bit RijndaelManaged key. The
        /// alg object must already exist so its KeySize can be read.
        /// </summary>
        public static byte[] RfcKeyBytes(Rfc2898DeriveBytes key, RijndaelManaged alg)
        {
            // NOTE: KeySize is in bits!
            return key.GetBytes(alg.KeySize / 8);
        }

        public static DESCryptoServiceProvider DesCryptoServiceProvider =>
            new DESCryptoServiceProvider()
            {
                // A 64 bit key and IV is required for this provider.
                // Set secret key For DES algorithm.
                Key = Encoding.ASCII.GetBytes("DESKEY__"),

                // Set initialization vector.
                IV = Encoding.ASCII.GetBytes("DESIV___")
            };

        // Encrypt using RijndaelManaged (AES)
        public static string EncryptStringAes(string plainText)
        {
            // Empty or whitespace input is rejected with ArgumentNullException before any crypto
            // work.
            if (string.IsNullOrWhiteSpace(plainText))
                throw new ArgumentNullException(nameof(plainText));

            RijndaelManaged alg = null;

            try
            {
                var key = RfcKey;
                // A new RijndaelManaged has a random IV, so encrypting the same text twice gives
                // different output.
                alg = new RijndaelManaged();
                alg.Key = RfcKeyBytes(key, alg);
                var transform = alg.CreateEncryptor(alg.Key, alg.IV);

                // The output layout is a 4-byte IV length in BitConverter's machine byte order,
                // then the IV (16 bytes for the default 128-bit block), then the ciphertext, all
                // Base64-encoded.
                using (var ms = new MemoryStream())
                {
                    // Note: The first four bytes represents the Iv Length as byte array.
                    ms.Write(BitConverter.GetBytes(alg.IV.Length), 0, sizeof(int));
                    // Note: The next write the Iv itself.
                    ms.Write(alg.IV, 0, alg.IV.Length);

                    using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                    using (var sw = new StreamWriter(cs))
                        sw.Write(plainText);
                    // ToArray runs after the CryptoStream is disposed, which writes the final
                    // padded block. Reading the buffer inside those usings would drop that block.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            finally
            {
                if (alg != null)
                    alg.Clear(); // Clears sensitive information
            }
        }
        public static string DecryptStringAes(string cipherText)
        {
            // Blank input throws here, outside the try, so it is not turned into an empty result.
            if (string.IsNullOrWhiteSpace(cipherText))
                throw new ArgumentNullException(nameof(cipherText));

            RijndaelManaged alg = null;
            try
            {
                var key = RfcKey;
                using (var ms = new MemoryStream(Convert.FromBase64String(cipherText)))
                {
                    alg = new RijndaelManaged();
                    alg.Key = RfcKeyBytes(key, alg);
                    // Consumes the length prefix and the IV, which leaves the stream at the
                    // ciphertext that the CryptoStream then reads.
                    alg.IV = ReadByteArray(ms);
                    var decryptor = alg.CreateDecryptor(alg.Key, alg.IV);

                    using (var cryptoStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    using (var reader = new StreamReader(cryptoStream))
                        return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // Any failure, such as invalid Base64, a wrong key or bad padding, is reported as
                // an empty string instead of an exception.
                return string.Empty;
            }
            finally
            {
                if (alg != null)
                    alg.Clear(); // Clear sensitive information.
            }
        }

        /// <summary>
        /// Reads a 4-byte length, then exactly that many bytes; a prefix of 16 yields a 16-byte
        /// array. A short read at either step throws SystemException.
        /// </summary>
        private static byte[] ReadByteArray(Stream s)
        {
            var sizeBytes = new byte[4] { 0, 0, 0, 0 };
            if (s.Read(sizeBytes, 0, sizeBytes.Length) != sizeBytes.Length)
                throw new SystemException("Stream did not contain properly formatted byte array");

            var bytes = new byte[BitConverter.ToInt32(sizeBytes, 0)];
            if (s.Read(bytes, 0, bytes.Length) != bytes.Length)
                throw new SystemException("Did not read byte array properly");

            return bytes;
        }

        public static string EncryptStringAES_CryptoJS_Formated(string text)
        {
            string keyText = "KEY_PLACEHOLDER!";
            // The same UTF-8 bytes serve as both key and IV, so the text's byte length sets the
            // AES key size; 16 bytes selects AES-128. Unlike EncryptStringAes, no IV is prepended
            // to the output.
            byte[] IV = System.Text.Encoding.UTF8.GetBytes(keyText);
            byte[] Key = System.Text.Encoding.UTF8.GetBytes(keyText);
            return Convert.ToBase64String(EncryptStringToBytes_Aes(text, Key, IV));
        }

        // Use for CryptJs AES above
        static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("Key");
            byte[] encrypted;

            // Create an Aes object
            // with the specified key and IV.
            using (RijndaelManaged aesAlg = new RijndaelManaged())
            {
                // Uses CBC with PKCS7 padding. FeedbackSize only affects CFB and OFB modes, so it
                // has no effect here.
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;
                aesAlg.FeedbackSize = 128;

                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            // Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // Taken after the StreamWriter is disposed, which also disposes the
                        // CryptoStream and flushes the final padded block into msEncrypt.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }
    }
}
