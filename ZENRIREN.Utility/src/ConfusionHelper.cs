/*
 * Turns text, or objects serialized to JSON, into a reversible Base64 form and back. Confusion
 * reorders the UTF-8 bytes so that every even-indexed byte comes first and every odd-indexed byte
 * follows, storing each as 255 minus its value. UnConfusion splits the decoded bytes at the same
 * point and interleaves them back. The generic overloads add Json.NET serialization on top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace ZENRIREN.Utility
{
    /// <summary>
    /// 混淆帮助类
    /// </summary>
    public static class ConfusionHelper
    {
        /// <summary>
        /// Json 序列化操作
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string Confusion<T>(T t)
        {
            var text = JsonConvert.SerializeObject(t);
            return Confusion(text);
        }

        /// <summary>
        /// 混淆
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Confusion(string source)
        {
            var buffer = Encoding.UTF8.GetBytes(source);
            // Empty input is returned as it is; null input makes GetBytes throw.
            if (buffer.Length <= 0) { return source; }

            var newBuffer = new byte[buffer.Length];

            var newBufferIndex = 0;
            for (int i = 0, c = buffer.Length; i < c; i++)
            {
                if (i % 2 != 0) continue;
                newBuffer[newBufferIndex] = (byte)(255 - buffer[i]);
                newBufferIndex++;
            }

            // newBufferIndex carries on from the first loop, so the odd-indexed bytes fill the
            // second part. For example, "abc" (97, 98, 99) is reordered to 97, 99, 98 and stored
            // as 158, 156, 157.
            for (int i = 0; i < buffer.Length; i++)
            {
                if (i % 2 == 0) continue;
                newBuffer[newBufferIndex] = (byte)(255 - buffer[i]);
                newBufferIndex++;
            }
            return Convert.ToBase64String(newBuffer);
        }

        public static T Deserialize<T>(string source)
       {
           return JsonConvert.DeserializeObject<T>(source);
       }

        /// <summary>
        /// 反混淆
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T UnConfusion<T>(this string source)
        {
            // If source isn't in the encoded form, the original string is passed to the
            // deserializer as JSON.
            var json = UnConfusion(source);
            return JsonConvert.DeserializeObject<T>(json);
        }

       /// <summary>
        /// 反混淆
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string UnConfusion(this string source)
        {
            try
            {

                var buffer = Convert.FromBase64String(source);
                // The first part holds the even-indexed bytes, which number length/2 rounded up; 3
                // bytes split into 2 and 1.
                var index = buffer.Length % 2 == 0 ? buffer.Length / 2 : buffer.Length / 2 + 1;
                var newBuffer_1 = buffer.Skip(0).Take(index).ToArray();
                var newBuffer_2 = buffer.Skip(index).Take(index).ToArray();

                var newBuffer = new List<byte>();
                int index_1 = 0, index_2 = 0;
                // Even steps take from the first part and odd steps from the second, undoing the
                // split: 158, 156 | 157 gives back 97, 98, 99. The bounds checks make the extra
                // final step add nothing.
                for (int i = 0, c = buffer.Length; i <= c; i++)
                {
                    if (i % 2 == 0)
                    {
                        if (index_1 < newBuffer_1.Length)
                        {
                            newBuffer.Add((byte)(255 - newBuffer_1[index_1]));
                            index_1++;
                        }
                    }
                    else
                    {
                        if (index_2 < newBuffer_2.Length)
                        {
                            newBuffer.Add((byte)(255 - newBuffer_2[index_2]));
                            index_2++;
                        }
                    }
                }

                return Encoding.UTF8.GetString(newBuffer.ToArray());
            }
            catch
            {
                // Input that isn't valid Base64 comes back unchanged, so plain text passes through
                // instead of throwing.
                return source;
            }
        }

     
    }
}
