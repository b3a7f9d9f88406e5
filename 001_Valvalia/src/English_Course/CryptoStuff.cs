/*
 * Encrypts and decrypts files, streams, byte arrays and strings with AES, taking both key and IV
 * from a password through PBKDF2 with a fixed salt and 1000 iterations, so a given password always
 * produces the same key and IV. The file methods open input and output files and hand them to the
 * stream overload of EncryptDecrypt, which copies data through a CryptoStream in 1024-byte chunks.
 * The byte-array overload writes the whole input at once into a MemoryStream. The string helpers
 * wrap these with ASCII conversion, and the hex helpers turn byte arrays into lowercase hex text
 * and back.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using Android.Database;
using Android.Database.Sqlite;

namespace English_Course
{
    internal static class CryptoStuff
    { 
        #region encryption & decryption of files

/// <summary>
/// Key and IV come from one PBKDF2 output stream, so the order of the two GetBytes calls matters.
/// With 256 and 128 bits, the key is derived bytes 0–31 and the IV bytes 32–47. Swapping the calls
/// would change both and break decryption of earlier output.
/// </summary>
private static void DeriveBytes(string password, byte[] salt, int keySize, int blockSize, out byte[] key, out byte[] iv)
        {
            Rfc2898DeriveBytes rfc2898DeriveBytes;

            
rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, salt, 1000);
            key = rfc2898DeriveBytes.GetBytes(keySize / 8);
            
iv = rfc2898DeriveBytes.GetBytes(blockSize / 8);
        }
        // Small and large file en/decryption
public static void Encryption(string password, string file, string fileEncrypted)
        {
            CryptoStuff.EncryptDecryptFile(password, file, fileEncrypted, true);
        }


        public static void Decryption(string password, string fileEncrypted, string outputFile)
        {
            CryptoStuff.EncryptDecryptFile(password, fileEncrypted, outputFile, false);
        }

        /// <summary>
        /// FileMode.Create truncates an existing output file, while FileMode.Open requires the
        /// input file to exist. The output file is created before any decryption happens, so a
        /// failed run can still leave an empty or partial file.
        /// </summary>
        public static void EncryptDecryptFile(string password, string inputFile, string outputFile, bool encrypt)
        {
            using (FileStream fileStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read))
            {
                using (FileStream fileStream1 = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
                {
                    EncryptDecrypt(password, fileStream, fileStream1, encrypt);
                }
            }
        }

        // Small and large file en/decryption
public static void EncryptDecrypt(string password, Stream inputStream, Stream outputStream, bool encrypt)
        {
            int num;
            byte[] numArray;
            int keySize;
            int blockSize;
            byte[] numArray1;

            ICryptoTransform numArray5;
            byte[] numArray6;
            AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
            num = 0;
            keySize = 1024;
            // AES in .NET accepts 128, 192 and 256-bit keys, so counting down from 1024 stops at
            // 256. That makes num 256 and the key 32 bytes.
            while (keySize > 1)
            {
                
if (!aesCryptoServiceProvider.ValidKeySize(keySize))
                {
                    keySize--;
                }
                else
                {
                    
num = keySize;
                    break;
                }
            }
            System.Console.WriteLine("" + num);
            
// AES has a 128-bit block, so blockSize / 8 gives a 16-byte IV.
blockSize = aesCryptoServiceProvider.BlockSize;
            numArray1 = null;
            numArray = null;
            numArray6 = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            CryptoStuff.DeriveBytes(password, numArray6, num, blockSize, out numArray1, out numArray);
            if (!encrypt)
            {
                numArray5 = aesCryptoServiceProvider.CreateDecryptor(numArray1, numArray);

            }
            else
            {
                numArray5 = aesCryptoServiceProvider.CreateEncryptor(numArray1, numArray);

            }
            // Any exception during the copy or the final block is caught below. The method then
            // returns normally, and the output holds whatever was written before the exception.
            try
            {
                // Disposing the CryptoStream writes the final padded block and also closes
                // outputStream. Nothing more can be written to that stream afterwards, but
                // MemoryStream.ToArray still works on a closed stream.
                using (CryptoStream cryptoStream = new CryptoStream(outputStream, numArray5, System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    byte[] buffer = new byte[1024];
                    while (true)
                    {
                        // Read may return fewer than 1024 bytes, so only num1 bytes are forwarded.
                        // A return of 0 marks the end of the input.
                        int num1 = inputStream.Read(buffer, 0, 1024);
                        if (num1 == 0)
                        {
                            break;
                        }
                        else
                        {
                            cryptoStream.Write(buffer, 0, num1);
                            
                        }
                       

                    }
                }
            }
            catch
            {
            }
            numArray5.Dispose();
        }
        #endregion

        #region strings and array encryption & decryption
public static byte[] EncryptDecrypt(string password, byte[] input, bool encrypt)
        {
            int num;
            int keySize;
            int blockSize;
            byte[] numArray1;

            
ICryptoTransform numArray2;
            byte[] numArray4;
            byte[] numArray5;
            MemoryStream memoryStream = new MemoryStream();
            AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
            num = 0;
            keySize = 1024;
            while (keySize > 1)
            {
                
if (!aesCryptoServiceProvider.ValidKeySize(keySize))
                {
                    keySize--;
                }
                else
                {
                    num = keySize;
                    break;
                }
            }
            System.Console.WriteLine("" + num);
            
blockSize = aesCryptoServiceProvider.BlockSize;
            numArray4 = null;
            numArray1 = null;
            numArray5 = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            CryptoStuff.DeriveBytes(password, numArray5, num, blockSize, out numArray4, out numArray1);
            if (!encrypt)
            {
                numArray2 = aesCryptoServiceProvider.CreateDecryptor(numArray4, numArray1);

            }
            else
            {
                numArray2 = aesCryptoServiceProvider.CreateEncryptor(numArray4, numArray1);

            }
            try
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, numArray2, CryptoStreamMode.Write))
                {
                    // With the default PKCS7 padding, encrypting 5 bytes yields 16 bytes, and 16
                    // bytes yield 32.
                    cryptoStream.Write(input, 0, (int)input.Length);
                    try
                    {
                        // A CryptographicException here, such as a padding error while decrypting,
                        // is ignored. The returned array then holds only what reached memoryStream
                        // before the final block.
                        cryptoStream.FlushFinalBlock();
                    }
                    catch (CryptographicException)
                    {
                    }
                    catch
                    {
                        throw;
                    }
                    // The array is read inside the using block because FlushFinalBlock has already
                    // completed the data. The finally block then disposes memoryStream.
                    return memoryStream.ToArray();
                }
            }
            finally
            {
                if (memoryStream != null)
                {
                    ((IDisposable)memoryStream).Dispose();
                }
            }
        }
        
        /// <summary>
        /// ASCIIEncoding turns any non-ASCII character into '?' before encryption, so such
        /// characters cannot come back on decryption.
        /// </summary>
        public static byte[] ASCIIStringToEncryptedByteArray(this string s, string password)
        {
            byte[] bytes = (new ASCIIEncoding()).GetBytes(s);
            return CryptoStuff.EncryptDecrypt(password, bytes, true);
        }
        public static string EncryptedByteArrayToASCIIString(this byte[] encryptedByteArray, string password)
        {
            string str = "";
            byte[] numArray = CryptoStuff.EncryptDecrypt(password, encryptedByteArray, false);
            // Decrypted bytes above 127 decode as '?'.
            str = (new ASCIIEncoding()).GetString(numArray);
            return str;
        }
        // Stream to String
        public static string EncryptedStreamToASCIIString(string password, string inputString, bool encrypt)
        {
            string end;
            using (Stream stream = new MemoryStream(Encoding.ASCII.GetBytes(inputString)))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    CryptoStuff.EncryptDecrypt(password, stream, memoryStream, encrypt);
                    using (StreamReader streamReader = new StreamReader(new MemoryStream(memoryStream.ToArray())))
                    {
                        end = streamReader.ReadToEnd();
                    }
                }
            }
            return end;
        }

        #region Conversion functions
        public static string ToHexString(this byte[] bytes)
        {
            return bytes.ToHexString(false);
        }

/// <summary>
/// Each byte becomes two lowercase hex digits, optionally followed by "x:". For example, {0x0A,
/// 0xFF} gives "0aff", or "0ax:ffx:" when add_x_0_ is true.
/// </summary>
public static string ToHexString(this byte[] bytes, bool add_x_0_)
        {
            string str;
            int num;
            str = "";
            num = 0;
            string str1 = "";
            if (add_x_0_)
            {
                str1 = "x:";
            }
            for (; num < (int)bytes.Length; num++)
            {
                str = string.Concat(str, bytes[num]
                        .ToString("x2"), str1);
            }
            return str;
        }
/// <summary>
/// Strips every "x:" and then parses two characters at a time. Both "0ax:ffx:" and "0aff" give
/// {0x0A, 0xFF}, and an empty string gives an empty array. An odd remaining length makes Substring
/// throw on the last character, and non-hex characters make byte.Parse throw.
/// </summary>
public static byte[] stbytearray(this string hex)
        {
            List<byte> bytes;
            int num;
            bytes = new List<byte>();
            hex = hex.Replace("x:", "");
            num = 0;
            while (num < hex.Length)
            {
                byte ParseNumber = byte.Parse(hex.Substring(num, 2), System.Globalization.NumberStyles.HexNumber);
                bytes.Add(ParseNumber);
                num += 2;
            }
            byte[] array = bytes.ToArray();
            return array;

        }

        #endregion
        #endregion

    }
}
