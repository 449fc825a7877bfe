/*
 * Sends a string as a UTF-8 form-encoded POST body to a URL and returns the whole response body
 * decoded as UTF-8. Its one static method writes the request stream only when there is data to
 * send. It then reads the reply to its end and closes the reader and streams it opened.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace ACES.Common
{
    /// <summary>
    /// 网络访问
    /// </summary>
    public class HttpClient
    {
        public static string RequestWebAPI(string url, string sendData)
        {
            string result = "";
            try
            {
                //创建WebRequest对象:
                WebRequest wRequest = WebRequest.Create(url);
                wRequest.Method = "POST";
                wRequest.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(sendData);
                Stream stream = null;
                // An empty sendData writes nothing, so the POST goes out with no body at all.
                if (!string.IsNullOrEmpty(sendData))
                {
                    stream = wRequest.GetRequestStream();
                    stream.Write(buffer, 0, buffer.Length);
                    stream.Close();
                }
                // GetResponse is what actually sends the request. A non-success HTTP status
                // surfaces here as a WebException, which the catch below rethrows unchanged with
                // its original stack.
                Stream resultStream = wRequest.GetResponse().GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, System.Text.Encoding.UTF8);
                //读取返回值
                result = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                if (stream != null)
                {
                    stream.Dispose();
                }
                resultStream.Close();
                resultStream.Dispose();

            }
            catch (Exception)
            {

                throw;
            }
            return result;
        }
    }
}
