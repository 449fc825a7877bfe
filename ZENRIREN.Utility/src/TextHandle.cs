/*
 * String helpers for clipping with an optional ellipsis, reversing, and a UTF-16 to UTF-8 round
 * trip.
 */
using System;
using System.Text;

namespace ZENRIREN.Utility
{
    public static class TextHandle
    {
        /// <summary>
        /// 字符串截取
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="addTail"></param>
        /// <returns></returns>
        public static string Clip(this string str, int len, bool addTail)
        {
            if (str == null)
            {
                str = "";
            }
            // The three dots count toward len: with len 10, "abcdefghijk" becomes "abcdefg...",
            // ten characters in all. With addTail, len must be at least 3, or Substring gets a
            // negative length and throws.
            if (addTail)
            {
                len -= 3;
            }
            if (str.Length > len)
            {
                str = str.Substring(0, len) + (addTail ? "..." : "");
            }
            return str;
        }
        public static string ReverseString(this string str)
        {
            var s = str.ToCharArray();
            Array.Reverse(s);
            return new string(s);
        }

        /// <summary>
        /// 字符串转换为unicode编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string StringUniCode(this string str)
        {
            try
            {
                // Encodes as UTF-16, converts to UTF-8 and decodes again, so for well-formed text
                // the result equals the input; a null str throws here and is returned as null.
                byte[] bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(str));
                return Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                return str;
            }
        }
    }
}
