using System;
using System.Security.Cryptography;
using System.Text;

namespace Core.Security {
    /// <summary>
    /// TripleDES in ECB mode with PKCS7 padding. The key is an MD5 hash of a fixed passphrase. Both
    /// methods build the same key, so EncryptString output decrypts with DecryptString.
    /// </summary>
    public class Cryptography {
        public static String EncryptString(String Message) {
            UTF8Encoding encoding = new UTF8Encoding();
            return EncryptString(encoding.GetBytes(Message));
        }

        public static String EncryptString(byte[] DataToEncrypt) {
            byte[] Results;

            UTF8Encoding encoding = new UTF8Encoding();

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
            // This passphrase must match DecryptString byte for byte, or decryption returns an
            // empty array.
            byte[] TDESKey = HashProvider.ComputeHash(encoding.GetBytes("PASSPHRASE_PLACEHOLDER"));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the encoder
            TDESAlgorithm.Key = TDESKey;
            // ECB takes no IV, so equal input always encrypts to equal output. Mode and padding
            // must match the decrypt side.
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            // Step 4. Attempt to encrypt the data
            try {
                ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                // PKCS7 pads to the next 8-byte block, always adding at least one byte: 5 bytes
                // give 8, and 8 bytes give 16, which is 24 Base64 characters.
                Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }


            // Return the encrypted data into unreadable string format
            return Convert.ToBase64String(Results);
        }

        /// <summary>
        /// Returns an empty array for empty input, bad Base64 length, invalid Base64, or a failed
        /// decrypt. Callers cannot tell these cases apart.
        /// </summary>
        public static Byte[] DecryptString(string Message) {
            Byte[] Results = new Byte[0];

            UTF8Encoding encoding = new UTF8Encoding();

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
            byte[] TDESKey = HashProvider.ComputeHash(encoding.GetBytes("PASSPHRASE_PLACEHOLDER"));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the decoder
            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            //If no input is inserted
            if (Message.Length == 0)
                return Results;
            //If input is not base 64 string.
            else if (Message.Length % 4 != 0)
                return Results;

            // Step 4. Convert the input string to a byte[]
            // Step 5. Attempt to decrypt the string
            try {
                Byte[] DataToDecrypt = Convert.FromBase64String(Message);
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                // Any exception here is swallowed, and Results stays empty.
                Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }

            catch (Exception) { }
            finally {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }


            return Results;
        }
    }
}
