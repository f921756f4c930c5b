/*
 * Provides integer conversions: parse a string with the invariant culture, falling back to 0, and
 * give an HTTP status code's number.
 */
using System.Globalization;
using System.Net;

namespace Framework.Utils
{
    public static class ConvertExtensions
    {
        /// <summary>
        /// 不是整数时返回 0
        /// </summary>
        public static int ToInt(this string str)
        {
            // "12.0", "1,000", null and values outside the int range all fail under
            // NumberStyles.Integer and give 0.
            int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        public static int ToInt(this HttpStatusCode code)
        {
            // HttpStatusCode.NotFound gives 404.
            return (int)code;
        }
    }
}
