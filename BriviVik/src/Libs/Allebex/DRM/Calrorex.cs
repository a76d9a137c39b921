/*
 * Static helpers for book rights keys and Rijndael (AES) encryption. getRightsKey builds a key
 * string of exactly 32 characters from the user id and the file type name. Encrypt and Decrypt
 * convert between text and Base64 ciphertext, and DecryptFile decrypts a whole file to another
 * path. All three cipher methods use the same settings (CBC, PKCS7, 128-bit block, a fixed 16-byte
 * IV, and key bytes from the UTF-8 of the key string), so data from one can be read by the others.
 * urlEncode and urlDecode wrap HttpUtility with UTF-8.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using BriviVik.Mgmt;
using System.Web;

namespace BriviVik.Libs.Allebex.DRM
{
    public class Calrorex
    {
        //==============================================================//
        // getSeedKey()
        //==============================================================//
        public static string getSeedKey()
        {
            return "SEED_KEY_PLACEHOLDERXXXXXXXXXXXX";
        }//end getSeedKey()

        //==============================================================//
        // getRightsKey()
        //==============================================================//
        public static string getRightsKey(string roKey, EmBookFileType fileType, string userId)
        {
            string strSeedKey;

            //----------------------------------------------------//
            // Generation RightsKey Seed Value 
            //----------------------------------------------------//
            string strTmp;
            // C# concatenation treats a null userId as empty, so a null id still produces a key
            // string.
            strTmp = "roman" + userId + EnumConverter.getName_EmBookFileType((int)fileType);

            strSeedKey = strTmp;

            // The result is always 32 characters: longer strings are cut and shorter ones are
            // padded with 'X'. For example, a user id "abc" and type name "EPUB" give
            // "romanabcEPUB", 12 characters, and the loop runs from 13 to 32, adding 20 'X'. The
            // length is in characters, so it matches 32 key bytes only when every character is
            // ASCII.
            if (strSeedKey.Length >= 32)
            {
                strSeedKey = strSeedKey.Substring(0, 32);
            }
            else
            {
                int nLoopCnt;
                nLoopCnt = strSeedKey.Length + 1;

                for (int nLoopI = nLoopCnt; nLoopI <= 32; nLoopI++)
                {
                    strSeedKey = strSeedKey + "X";
                }//next
            }//end if

            return strSeedKey;

        }//end getRightsKey()

        //==============================================================//
        // HttpUtility.urlEncode()
        //==============================================================//
        public static string urlEncode(string strData)
        {
            return System.Web.HttpUtility.UrlEncode(strData, System.Text.Encoding.UTF8);
        }//end urlEncode()

        //==============================================================//
        // HttpUtility.urlDecode()
        //==============================================================//
        public static string urlDecode(string strData)
        {
            return System.Web.HttpUtility.UrlDecode(strData, System.Text.Encoding.UTF8);
        }//end urlDecode()

        //==============================================================//
        // Encrypt()
        //==============================================================//
        public static string Encrypt(string strPlaintext, string strKey)
        {
            byte[] result;

            using (RijndaelManaged RijndaelMgr = new RijndaelManaged())
            {
                RijndaelMgr.Mode = CipherMode.CBC;
                RijndaelMgr.Padding = PaddingMode.PKCS7;
                // Assigning Key below sets the key size from the byte count. The UTF-8 key must
                // therefore be 16, 24 or 32 bytes, or the assignment throws.
                RijndaelMgr.KeySize = 256;
                RijndaelMgr.BlockSize = 128;

                // IV(16byte)							
                byte[] tmpIV16byte = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                byte[] IV = tmpIV16byte;

                // Make UTF8-Byte[] KEY
                byte[] KEY = Encoding.UTF8.GetBytes(strKey);

                RijndaelMgr.Key = KEY;
                RijndaelMgr.IV = IV;

                byte[] myValueByte = Encoding.UTF8.GetBytes(strPlaintext);

                ICryptoTransform encryptor = RijndaelMgr.CreateEncryptor(RijndaelMgr.Key, RijndaelMgr.IV);

                MemoryStream memStream = new MemoryStream();
                CryptoStream cryStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);

                cryStream.Write(myValueByte, 0, myValueByte.Length);
                // FlushFinalBlock writes the PKCS7 padding block, so it must come before ToArray
                // or the last block is lost.
                cryStream.FlushFinalBlock();
                result = memStream.ToArray();

                memStream.Close();
                cryStream.Close();
            }//end using

            // Change Base64-byte[] to string 
            // change + to 'roman'
            return Convert.ToBase64String(result).Replace("+", "roman");

        }//end Encrypt()


        //==============================================================//
        // Decrypt()
        //==============================================================//
        public static string Decrypt(string strCiphertext, string strKey)
        {
            String result = "";

            using (RijndaelManaged RijndaelMgr = new RijndaelManaged())
            {
                RijndaelMgr.Mode = CipherMode.CBC;
                RijndaelMgr.Padding = PaddingMode.PKCS7;
                RijndaelMgr.KeySize = 256;
                RijndaelMgr.BlockSize = 128;

                // IV(16byte)							
                byte[] tmpIV16byte = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                byte[] IV = tmpIV16byte;

                // Make UTF8-Byte[] KEY
                byte[] KEY = Encoding.UTF8.GetBytes(strKey);

                RijndaelMgr.Key = KEY;
                RijndaelMgr.IV = IV;

                // Base64 decoding
                byte[] myValueByte = Convert.FromBase64String(strCiphertext);

                ICryptoTransform decryptor = RijndaelMgr.CreateDecryptor();
                MemoryStream memStream = new MemoryStream(myValueByte);
                CryptoStream cryStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read);

                // Decrypted output is never longer than the ciphertext, so a buffer of ciphertext
                // length holds it. Only readBytes bytes are turned into text.
                byte[] readBuffer = new byte[myValueByte.Length];
                int readBytes = cryStream.Read(readBuffer, 0, readBuffer.Length);

                memStream.Close();
                cryStream.Close();

                result = Encoding.UTF8.GetString(readBuffer, 0, readBytes);
            }//end using

            return (result);

        }//end Decrypt()


        //==============================================================//
        // Decrypt_File()
        //==============================================================//
        public static bool DecryptFile(string inputFile, string outputFile, string strKey)
        {
            // Any exception makes the method return false; it returns true only when every step
            // completed.
            try
            {
                using (RijndaelManaged RijndaelMgr = new RijndaelManaged())
                {
                    RijndaelMgr.Mode = CipherMode.CBC;
                    RijndaelMgr.Padding = PaddingMode.PKCS7;
                    RijndaelMgr.KeySize = 256;
                    RijndaelMgr.BlockSize = 128;


                    byte[] tmpIV16byte = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    byte[] IV = tmpIV16byte;
                    byte[] KEY = Encoding.UTF8.GetBytes(strKey);
                    
                    RijndaelMgr.Key = KEY;
                    RijndaelMgr.IV = IV;

                    ICryptoTransform decryptor = RijndaelMgr.CreateDecryptor();

                    FileStream fileIn = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
                    CryptoStream csRead = new CryptoStream(fileIn, decryptor, CryptoStreamMode.Read);

                    // The buffer is sized to the encrypted file length, which bounds the plaintext
                    // length.
                    byte[] readBuffer = new byte[fileIn.Length];
                    int readBytes = csRead.Read(readBuffer, 0, (int)fileIn.Length);

                    // FileMode.Create makes a new output file or truncates an existing one.
                    FileStream fileOut = new FileStream(outputFile, FileMode.Create, FileAccess.Write);
                    fileOut.Write(readBuffer, 0, readBytes);
                    fileOut.Flush();

                    RijndaelMgr.Clear();
                    
                    csRead.Close();
                    fileIn.Close();
                    fileOut.Close();
                }//end using

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }//end Decrypt_File()


    }//end Class()
}
