/*
 * Appends escaped query parameters to a URL, choosing "?" or "&" according to whether the URL
 * already has a query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.Utils
{
    public static class StringBuildUrl
    {
        /// <summary>
        /// 把参数拼到地址后面：url?k=v&amp;k2=v2
        /// </summary>
        public static string BuildUrl(string url, Dictionary<string, object> param)
        {
            if (param == null || param.Count == 0)
                return url;
            // Keys and values are percent-escaped and a null value becomes empty, so {q: "a b", n:
            // null} gives q=a%20b&n=.
            string query = string.Join("&", param.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(Convert.ToString(p.Value) ?? "")));
            // For example, "x?a=1" with {b: 2} becomes "x?a=1&b=2".
            return url + (url.Contains("?") ? "&" : "?") + query;
        }
    }
}
