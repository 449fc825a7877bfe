// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace PlatformServer
{
    /// <summary>
    /// One call to the stand-in: the request as the handlers read it (path, form and query
    /// parameters, body, caller's address) and the reply they set.
    /// </summary>
    public class Call
    {
        private readonly HttpListenerContext _context;
        private byte[] _reply = new byte[0];

        internal Call(HttpListenerContext context, string baseAddress)
        {
            _context = context;
            BaseAddress = baseAddress;
            Method = context.Request.HttpMethod;
            Path = context.Request.Url.AbsolutePath;
            RemoteAddress = context.Request.RemoteEndPoint == null ? "" : context.Request.RemoteEndPoint.Address.ToString();
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                Body = reader.ReadToEnd();
            }
            Form = HttpUtility.ParseQueryString(context.Request.Url.Query, Encoding.UTF8);
            var contentType = context.Request.ContentType ?? "";
            if (contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                Form.Add(HttpUtility.ParseQueryString(Body, Encoding.UTF8));
            }
            Status = 200;
        }

        public string BaseAddress { get; private set; }

        public string Method { get; private set; }

        public string Path { get; private set; }

        public string RemoteAddress { get; private set; }

        public string Body { get; private set; }

        /// <summary>
        /// Query and form parameters together.
        /// </summary>
        public NameValueCollection Form { get; private set; }

        public int Status { get; private set; }

        public string this[string name]
        {
            get { return Form[name]; }
        }

        public string Header(string name)
        {
            return _context.Request.Headers[name];
        }

        public void Json(object value, int status = 200)
        {
            Reply(status, "application/json;charset=utf-8", JsonConvert.SerializeObject(value));
        }

        public void Text(string text, int status = 200)
        {
            Reply(status, "text/plain;charset=utf-8", text);
        }

        public void Redirect(string url)
        {
            _context.Response.RedirectLocation = url;
            Text(url, 302);
        }

        private void Reply(int status, string contentType, string text)
        {
            Status = status;
            _context.Response.ContentType = contentType;
            _reply = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal void Send()
        {
            try
            {
                _context.Response.StatusCode = Status;
                _context.Response.ContentLength64 = _reply.Length;
                _context.Response.OutputStream.Write(_reply, 0, _reply.Length);
                _context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
                // The caller has gone; nothing to answer.
            }
        }
    }
}
