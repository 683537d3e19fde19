using System;
using System.Security.Cryptography;
using System.Text;

namespace ZigBee.Common
{
    /// <summary>
    /// 网关通讯的加密：
    /// 局域网连接时，App 用网关广播里的公钥(RSA)加密自己的16位密码发给网关(SendAESKey)，
    /// 之后双方的负载都用这个密码做 AES 加密；远程时用云端给的 AesKey。
    /// </summary>
    public static class SecuritySet
    {
        /// <summary>
        /// RSA 公钥加密(PKCS#1 v1.5)，返回 Base64
        /// </summary>
        /// <param name="publicKey">PEM 格式("-----BEGIN PUBLIC KEY-----")或者 Base64 的 DER 公钥</param>
        /// <param name="content">要加密的字符串</param>
        public static string RSAEncrypt(string publicKey, string content)
        {
            using (var rsa = RSA.Create())
            {
                if (publicKey.Contains("-----BEGIN"))
                {
                    rsa.ImportFromPem(publicKey);
                }
                else
                {
                    rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
                }
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(content), RSAEncryptionPadding.Pkcs1));
            }
        }

        /// <summary>
        /// AES 加密(CBC，PKCS7，密钥是 key 的 UTF8 字节，16位即 AES-128；向量是密钥的前16个字节)
        /// </summary>
        public static byte[] AesEncryptBytes(byte[] toEncryptArray, string key)
        {
            using (var aes = CreateAes(key))
            {
                return aes.EncryptCbc(toEncryptArray, aes.IV, PaddingMode.PKCS7);
            }
        }

        /// <summary>
        /// AES 解密，与 AesEncryptBytes 对应
        /// </summary>
        public static byte[] AesDecryptBytes(byte[] toDecryptArray, string key)
        {
            using (var aes = CreateAes(key))
            {
                return aes.DecryptCbc(toDecryptArray, aes.IV, PaddingMode.PKCS7);
            }
        }

        private static Aes CreateAes(string key)
        {
            var aes = Aes.Create();
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            aes.Key = keyBytes;
            byte[] iv = new byte[16];
            Array.Copy(keyBytes, iv, Math.Min(16, keyBytes.Length));
            aes.IV = iv;
            return aes;
        }
    }
}
