/*
 * Encrypts and decrypts byte arrays with DES, using one fixed key that also serves as the IV, so
 * ToDecrypt reverses ToEncrypt only while both use the same string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace SymmetricEncrypt
{
    /// <summary>
    /// 加密类
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// 数据加密
        /// </summary>
        /// <param name="inputBytes">要加密的数据</param>
        public static byte[] ToEncrypt(byte[] inputBytes)
        {

            MemoryStream mStream = new MemoryStream();
            try
            {
                // The 8 UTF-8 bytes give DES its 8-byte key and IV.
                byte[] bytes = Encoding.UTF8.GetBytes("CHANGEME");

                CryptoStream cStream = new CryptoStream(mStream, DES.Create().CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);

                cStream.Write(inputBytes, 0, inputBytes.Length);

                // Writes the padded final block, so 5 input bytes yield 8 output bytes and 8 yield
                // 16.
                cStream.FlushFinalBlock();

                // Closing the CryptoStream also closes mStream, yet ToArray still returns its
                // contents.
                cStream.Close();

                return mStream.ToArray();
            }
            catch(CryptographicException ex)
            {
                // Callers receive a plain Exception carrying only the message.
                throw new Exception(ex.Message);
            }
            finally
            {
                mStream.Close();
            }
        }

        public static byte[] ToDecrypt(byte[] intputBytes)
        {
            MemoryStream mStream = new MemoryStream();
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes("CHANGEME");

                MemoryStream mcStream=new MemoryStream(intputBytes);

                CryptoStream cStream = new CryptoStream(mcStream, DES.Create().CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);
                
                byte[] cbytes = new byte[1024];
                
                int read=0;
                
                // Read returns 0 at the end, and padding is stripped on the last block; damaged
                // ciphertext can throw here.
                while((read=cStream.Read(cbytes,0,cbytes.Length))>0)
                {
                    mStream.Write(cbytes, 0, read);
                }
               
                return mStream.ToArray();

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                mStream.Close();
            }
        }
    }
}
