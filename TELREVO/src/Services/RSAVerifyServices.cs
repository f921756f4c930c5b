/*
 * Decrypts base64 RSA ciphertext with a private key given in XML form and hands the UTF-8 text to
 * a callback. The ciphertext is split into key-sized blocks, each block is decrypted, and the
 * resulting bytes are joined. Any exception in the work reports false together with the exception
 * message.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace TELREVO.Services
{
    /// <summary>
    /// 数据为 base64 的 RSA PKCS#1 v1.5 密文，每块为密钥长度，逐块解密后按 UTF-8 拼成明文
    /// </summary>
    public class RSAVerifyServices : IRSAVerifyServices
    {
        public void RSAVerify(string data, string privateKeyXml, string publicKeyXml, Action<bool, string> callback)
        {
            string plain;
            try
            {
                using (RSA rsa = RSA.Create())
                {
                    rsa.FromXmlString(privateKeyXml);
                    byte[] cipher = Convert.FromBase64String(data);
                    // The block size in bytes; a 2048-bit key gives 256-byte blocks, so 512 bytes
                    // of ciphertext are decrypted as two blocks.
                    int block = rsa.KeySize / 8;
                    var bytes = new List<byte>();
                    for (int i = 0; i < cipher.Length; i += block)
                    {
                        // The last block is shorter when the length is not a multiple of the block
                        // size; decrypting such a block throws, and the catch reports false.
                        byte[] part = new byte[Math.Min(block, cipher.Length - i)];
                        Array.Copy(cipher, i, part, 0, part.Length);
                        // The padding must match the side that encrypted the data; if it does not,
                        // Decrypt throws and the callback receives false.
                        bytes.AddRange(rsa.Decrypt(part, RSAEncryptionPadding.Pkcs1));
                    }
                    // All blocks are joined before UTF-8 decoding, so a character split across two
                    // blocks still decodes correctly.
                    plain = Encoding.UTF8.GetString(bytes.ToArray());
                }
            }
            catch (Exception ex)
            {
                callback(false, ex.Message);
                return;
            }
            // This call sits outside the try block, so an exception thrown by the callback
            // propagates to the caller.
            callback(true, plain);
        }
    }
}
