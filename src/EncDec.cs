/*
 * Encrypts and decrypts data with Rijndael, using either a key and IV from the caller or a
 * password. The password overloads derive a 32-byte key and then a 16-byte IV from a
 * PasswordDeriveBytes built with a fixed salt, so the same password always yields the same pair.
 * Each Encrypt overload pairs with the Decrypt overload of the same signature. String overloads
 * pass through UTF-16 bytes and Base64, and file overloads stream the data in 4096-byte chunks.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace MAESTROportal
{
    /* 
     * Algoritma : Rijndael Algoritması; Symmetric Key Encryption
    */
    public class EncDec
    {
        /// <summary>
        /// Rijndael.Create defaults to a 16-byte block, CBC mode and PKCS7 padding, so the output
        /// is the input length rounded up to the next multiple of 16. For example, 20 bytes become
        /// 32, and 16 bytes also become 32. Key must be 16, 24 or 32 bytes and IV must be 16.
        /// </summary>
        public byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {

            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing writes the final padded block. ToArray still works after the CryptoStream
            // has closed ms.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }
        public string Encrypt(string clearText, string Password)
        {

            // Encoding.Unicode is UTF-16LE, two bytes per char, and the string Decrypt must decode
            // with the same encoding.
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            // Both GetBytes calls read from one derived stream, key first and IV second. Swapping
            // the order gives a different pair that the Decrypt overloads would not match.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);
        }
        public byte[] Encrypt(byte[] clearData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        public void Encrypt(string fileIn, string fileOut, string Password)
        {

            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);
            CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;
            do
            {
                // Read returns 0 only at the end of the input, so the last pass writes zero bytes.
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);

            // Closing the CryptoStream writes the final padded block and also closes fsOut.
            cs.Close();
            fsIn.Close();
        }
        public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {

            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // Padding is checked when the stream closes, so a wrong key, IV or password, or
            // damaged data, usually fails here with a CryptographicException.
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }
        public string Decrypt(string cipherText, string Password)
        {

            // Throws FormatException if cipherText is not Base64.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
        public byte[] Decrypt(byte[] cipherData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        public void Decrypt(string fileIn, string fileOut, string Password)
        {
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);
            
            CryptoStream cs = new CryptoStream(fsOut, alg.CreateDecryptor(), CryptoStreamMode.Write);
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;
            do
            {
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);
            }
            while (bytesRead != 0);
            cs.Close();
            fsIn.Close();
        }
        
    }
   
}
