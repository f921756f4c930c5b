/*
 * Computes an uppercase MD5 signature over ordered parameters followed by a key. Parameters with
 * empty values are skipped. The rest are joined as key=value pairs in the dictionary's order, the
 * key is appended last, and the hash of the UTF-8 bytes is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Framework.Utils
{
    public static class SignTool
    {
        /// <summary>
        /// 微信支付签名：非空参数按键名排序拼成 k=v&amp;...，末尾加 key=KEY，MD5 后转大写十六进制
        /// </summary>
        public static string Sign(SortedDictionary<string, object> param, string key)
        {
            // Null values, and values whose ToString is empty, are left out; keys come in the
            // order of the SortedDictionary's comparer.
            var pairs = param.Where(p => p.Value != null && p.Value.ToString() != "")
                             .Select(p => p.Key + "=" + p.Value);
            // For example, {a=1, b=""} with key K produces the string "a=1&key=K".
            string text = string.Join("&", pairs) + "&key=" + key;
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                // X2 gives two uppercase hex digits per byte, so the result is always 32
                // characters long.
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }
    }
}
