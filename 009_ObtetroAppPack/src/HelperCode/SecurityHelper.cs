/*
 * Encrypts and decrypts strings and files with DES. Both the 8-byte key and the 8-byte IV are
 * taken from the SHA-1 hash of a key string. Encrypted strings come out as uppercase hex, two
 * characters per cipher byte, and DecryptString turns that hex back into bytes before decrypting.
 * SEncryptString and SDecryptString always use EncryptKey as the key string, so they can only read
 * back text produced with that same key. Every method repeats the key derivation and stores the
 * result in the instance's sKey and sIV fields.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Security.Cryptography.X509Certificates;


namespace Obtetro.AppPack.HelperCode
{
    //DES 加密解密类
    public class SecurityHelper
    {
        /// <summary>
        /// This is the fallback key string that every method uses when it is passed an empty
        /// keyStr.
        /// </summary>
        private string key = "DEFAULT_KEY_PLACEHOLDER";
        public SecurityHelper()
        {
        }
        private static string EncryptKey = "ENCRYPT_KEY_PLACEHOLDER";//加密用字符串（解密需要用这个进行解密）
        /// <summary>
        /// These fields are overwritten on every call. The static wrappers create a fresh instance
        /// each time, so concurrent static calls never share them.
        /// </summary>
        private byte[] sKey;
        private byte[] sIV;

        //用EncryptKey进行加密字符串（静态函数直接调用，加密用字符串）
        public static string SEncryptString(string inputStr)
        {
            string keyStr = EncryptKey;
            SecurityHelper myDse = new SecurityHelper();
            return myDse.EncryptString(inputStr, keyStr);
        }

        public static string SDecryptString(string inputStr)
        {
            string keyStr = EncryptKey;
            SecurityHelper myDse = new SecurityHelper();
            return myDse.DecryptString(inputStr, keyStr);
        }

        private string EncryptString(string inputStr, string keyStr)
        {
            DESCryptoServiceProvider myDes = new DESCryptoServiceProvider();

            // Only the empty string triggers the fallback. A null keyStr reaches Encoding.GetBytes
            // and throws ArgumentNullException.
            if (keyStr == "") keyStr = key;

            // Encoding.Default is the machine's default code page. Non-ASCII text or keys can
            // therefore give different bytes on a server with another code page and fail to
            // decrypt there.
            byte[] inputByteArray = Encoding.Default.GetBytes(inputStr);
            byte[] keyByteArray = Encoding.Default.GetBytes(keyStr);

            SHA1 sha = new SHA1Managed();
            byte[] shabyte = sha.ComputeHash(keyByteArray);

            sKey = new byte[8];
            sIV = new byte[8];

            // SHA-1 yields 20 bytes: bytes 0–7 become the DES key, bytes 8–15 the IV, and bytes
            // 16–19 are not used.
            for (int i = 0; i < 8; i++)
            {
                sKey[i] = shabyte[i];
            }

            for (int i = 8; i < 16; i++)
            {
                sIV[i - 8] = shabyte[i];
            }

            myDes.Key = sKey;
            myDes.IV = sIV;

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, myDes.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock adds the default PKCS7 padding up to the next multiple of 8. A
            // 5-byte input gives 8 cipher bytes (16 hex characters); an 8-byte input gives 16
            // bytes (32 hex characters).
            cs.FlushFinalBlock();

            StringBuilder myStringBuilder = new StringBuilder();
            byte[] somebyte = ms.ToArray();
            for (int i = 0; i < somebyte.Length; i++)
            {
                byte singleByte = somebyte[i];
                // "{0:X2}" writes each byte as two zero-padded uppercase digits, so byte 10
                // becomes "0A".
                myStringBuilder.AppendFormat("{0:X2}", singleByte);
            }

            cs.Close();
            ms.Close();
            return myStringBuilder.ToString();
        }

        private bool EncryptFile(string filePath, string savePath, string keyStr)
        {
            DESCryptoServiceProvider myDes = new DESCryptoServiceProvider();

            if (keyStr == "") keyStr = key;

            FileStream fStreamin = File.OpenRead(filePath);
            // The whole file is read into one array and encrypted in a single pass, so memory use
            // grows with file size.
            byte[] inputByteArray = new byte[fStreamin.Length];

            fStreamin.Read(inputByteArray, 0, (int)fStreamin.Length);
            fStreamin.Close();

            byte[] keyByteArray = Encoding.Default.GetBytes(keyStr);

            SHA1 sha = new SHA1Managed();
            byte[] shabyte = sha.ComputeHash(keyByteArray);

            sKey = new byte[8];
            sIV = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                sKey[i] = shabyte[i];
            }

            for (int i = 8; i < 16; i++)
            {
                sIV[i - 8] = shabyte[i];
            }

            myDes.Key = sKey;
            myDes.IV = sIV;

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, myDes.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            fStreamin = File.OpenWrite(savePath);
            byte[] somebyte = ms.ToArray();
            for (int i = 0; i < somebyte.Length; i++)
            {
                byte singleByte = somebyte[i];
                fStreamin.WriteByte(singleByte);
            }


            fStreamin.Close();
            cs.Close();
            ms.Close();
            // The result is true whenever the method returns; any failure surfaces as an exception
            // instead.
            return true;

        }
        private string DecryptString(string inputStr, string keyStr)
        {
            DESCryptoServiceProvider myDes = new DESCryptoServiceProvider();

            if (keyStr == "") keyStr = key;

            // Each pair of hex characters becomes one byte, so "0A1F" gives bytes 10 and 31. With
            // an odd length, the last character is dropped by the integer division.
            byte[] inputByteArray = new byte[inputStr.Length / 2];
            for (int x = 0; x < inputStr.Length / 2; x++)
            {
                int i = (Convert.ToInt32(inputStr.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            byte[] keyByteArray = Encoding.Default.GetBytes(keyStr);

            SHA1 sha = new SHA1Managed();
            byte[] shabyte = sha.ComputeHash(keyByteArray);

            sKey = new byte[8];
            sIV = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                sKey[i] = shabyte[i];
            }

            for (int i = 8; i < 16; i++)
            {
                sIV[i - 8] = shabyte[i];
            }

            myDes.Key = sKey;
            myDes.IV = sIV;

            MemoryStream ms = new MemoryStream();

            // Decryption also writes through a CryptoStream. FlushFinalBlock removes the PKCS7
            // padding and can throw CryptographicException when the key or the data does not
            // match.
            CryptoStream cs = new CryptoStream(ms, myDes.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            StringBuilder myStringBuilder = new StringBuilder();
            // The plain bytes are decoded with the same Encoding.Default used in EncryptString,
            // which is needed for the original text to come back.
            myStringBuilder.Append(Encoding.Default.GetString(ms.ToArray()));
            return myStringBuilder.ToString();
        }

        /// <summary>
        /// Mirrors EncryptFile: the same key derivation, with a decryptor in place of the
        /// encryptor, and the plain bytes written to savePath.
        /// </summary>
        private bool DecryptFile(string filePath, string savePath, string keyStr)
        {
            DESCryptoServiceProvider myDes = new DESCryptoServiceProvider();

            if (keyStr == "") keyStr = key;

            FileStream fStreamin = File.OpenRead(filePath);
            byte[] inputByteArray = new byte[fStreamin.Length];

            fStreamin.Read(inputByteArray, 0, (int)fStreamin.Length);
            fStreamin.Close();

            byte[] keyByteArray = Encoding.Default.GetBytes(keyStr);

            SHA1 sha = new SHA1Managed();
            byte[] shabyte = sha.ComputeHash(keyByteArray);

            sKey = new byte[8];
            sIV = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                sKey[i] = shabyte[i];
            }

            for (int i = 8; i < 16; i++)
            {
                sIV[i - 8] = shabyte[i];
            }

            myDes.Key = sKey;
            myDes.IV = sIV;

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, myDes.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            fStreamin = File.OpenWrite(savePath);
            byte[] somebyte = ms.ToArray();
            for (int i = 0; i < somebyte.Length; i++)
            {
                byte singleByte = somebyte[i];
                fStreamin.WriteByte(singleByte);
            }


            fStreamin.Close();
            cs.Close();
            ms.Close();
            return true;
        }

    }
}
