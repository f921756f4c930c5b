/*
 * Generates short random hexadecimal identifiers and Unix-second timestamps, both as strings.
 */
using System;

namespace Framework.Utils
{
    public static class GuidTool
    {
        /// <summary>
        /// 16 位十六进制的唯一字符串
        /// </summary>
        public static string GuidTo16String()
        {
            // Reads the first 8 of the GUID's 16 bytes as a ulong; "x16" pads the result to
            // exactly 16 lowercase hex digits.
            return BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0).ToString("x16");
        }

        /// <summary>
        /// Unix 时间戳（秒）
        /// </summary>
        public static string TimeStamp(DateTime time)
        {
            // Local and unspecified times are converted to UTC first; fractional seconds are
            // truncated, so a time 90.7 seconds after the epoch gives "90".
            return ((long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }
    }
}
