/*
 * Provides string and object helpers: parse a double, falling back to 0, and serialize any object
 * to JSON with Json.NET's default settings.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace Framework.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// 不是数字时返回 0
        /// </summary>
        public static double ToDouble(this string str)
        {
            // Invariant culture makes "1.5" parse as 1.5 on any device locale; "1,5" fails under
            // NumberStyles.Float and yields 0.
            double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
            return value;
        }

        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
