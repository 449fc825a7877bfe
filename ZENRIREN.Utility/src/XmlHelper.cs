/*
 * Fetches text over HTTP, serializes objects to XML strings and back with XmlSerializer, and reads
 * trimmed node values with typed defaults. Serialization writes through XmlSerializeInternal into
 * a MemoryStream, which XmlSerialize then rewinds and reads back with the same encoding. The node
 * readers all start from GetString, which yields "" for a null node, so an absent node, blank text
 * or unconvertible text gives the caller's default.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// 扩展的Xml助手类
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 获取Http请求内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string DownloadFile(string url, int timeout = 10000)
        {
            try
            {
                // The timeout, in milliseconds, is applied to each request by WebClientExtension.
                using (var myWebClient = new WebClientExtension(timeout))
                {
                    myWebClient.Encoding = Encoding.UTF8;
                    return myWebClient.DownloadString(url);
                }
            }
            catch
            {
                // Any failure, including a timeout or a bad URL, returns "", so callers cannot
                // tell it apart from an empty response.
                return "";
            }
        }

        /// <summary>
        /// 将对象转换为Xml格式字符串
        /// </summary>
        /// <param name="o">对象</param>
        /// <param name="encoding">要使用的编码类型。</param>
        /// <returns>转换之后的结果</returns>
        public static string XmlSerialize(object o, Encoding encoding)
        {
            using (var stream = new MemoryStream())
            {
                XmlSerializeInternal(stream, o, encoding);

                // The writer leaves the stream open, so it can be rewound and read here.
                stream.Position = 0;
                // Reads with the same encoding the writer used; the text begins with an XML
                // declaration naming that encoding.
                using (var sr = new StreamReader(stream, encoding))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 将对象转换为序列化Xml到流中（流并不关闭）
        /// </summary>
        /// <param name="stream">要使用的流。</param>
        /// <param name="o">对象</param>
        /// <param name="encoding">要使用的编码类型。</param>
        private static void XmlSerializeInternal(Stream stream, object o, Encoding encoding)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            if (encoding == null)
                throw new ArgumentNullException("encoding");

            // The serializer is built for the runtime type, so a derived object is written with
            // its own members.
            var ser = new XmlSerializer(o.GetType());

            var settings = new XmlWriterSettings
            {
                Indent = true,
                NewLineChars = "\r\n",
                Encoding = encoding,
                IndentChars = " "
            };

            // Output is indented with one space and CRLF line breaks; CloseOutput stays false, so
            // the stream remains open after the writer is disposed.
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                ser.Serialize(writer, o);
                // Closing flushes the writer's buffered output to the stream before the caller
                // rewinds it.
                writer.Close();
            }
        }

        /// <summary>
        /// Xml内容转换为实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlContent"></param>
        /// <returns></returns>
        public static T ConvertXmlToEntity<T>(string xmlContent) where T : class
        {
            // Null, empty or whitespace-only content returns null without deserializing.
            if (string.IsNullOrWhiteSpace(xmlContent))
            {
                return default(T);
            }

            T ret;
            using (TextReader reader = new StringReader(xmlContent))
            {
                ret = default(T);
                var serializer = new XmlSerializer(typeof (T));
                // Malformed XML, or a root element that does not match T, makes Deserialize throw,
                // and that exception is not caught here; a result that is not a T leaves ret null.
                object obj = serializer.Deserialize(reader);
                if (obj is T)
                {
                    ret = obj as T;
                }
            }

            return ret;
        }

        #region 获取节点值的方法

        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetInt(this XmlNode node, int defValue)
        {
            string val = GetString(node);
            try
            {
                // Example: node text " 42 " trims to "42" and returns 42, while "abc" or a value
                // beyond Int32 range throws inside the try and returns defValue; conversion
                // follows the current culture.
                return val.Length == 0 ? defValue : Convert.ToInt32(val);
            }
            catch 
            {
                return defValue;
            }
        }

        /// <summary>
        /// Reads the value as Int64; the int default widens to long and is returned for empty or
        /// unconvertible text.
        /// </summary>
        public static long GetLong(this XmlNode node, int defValue)
        {
            string val = GetString(node);
            try
            {
                return val.Length == 0 ? defValue : Convert.ToInt64(val);
            }
            catch 
            {
                return defValue;
            }
        }

        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static float GetFloat(XmlNode node, float defValue)
        {
            string val = GetString(node);
            try
            {
                // Parsed with the current culture's number format; GetFloat, GetDouble and
                // GetDateTime are plain static methods, not extensions.
                return val.Length == 0 ? defValue : Convert.ToSingle(val);
            }
            catch 
            {
                return defValue;
            }
        }

        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static double GetDouble(XmlNode node, double defValue)
        {
            string val = GetString(node);
            try
            {
                return val.Length == 0 ? defValue : Convert.ToDouble(val);
            }
            catch 
            {
                return defValue;
            }
        }

        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static DateTime GetDateTime(XmlNode node, DateTime defValue)
        {
            string val = GetString(node);
            try
            {
                // Text is read by Convert.ToDateTime under the current culture; unparsable text
                // returns defValue.
                return val.Length == 0 ? defValue : Convert.ToDateTime(val);
            }
            catch 
            {
                return defValue;
            }
        }

        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static string GetString(this XmlNode node)
        {
            if (node == null)
            {
                return "";
            }
            else
            {
                // Text and attribute nodes have a non-null Value; an element has none, so its
                // InnerText, the joined text of all descendants, is used instead.
                if (node.Value != null)
                {
                    return node.Value.Trim();
                }
                else
                {
                    return node.InnerText.Trim();
                }
            }
        }


        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static string GetString(XmlNode node, string defValue)
        {
            string val = GetString(node);
            // Whitespace-only text trims to empty, so it also yields defValue.
            return val.Length > 0 ? val : defValue;
        }

        #endregion
    }
}
