/*
 * PrismResponse reads the whole HttpWebResponse body as text when it is built and keeps the
 * X-Request-Id header. PrismException wraps a WebException with such a response, and its text is
 * the body followed by the inner stack trace.
 */
using System.IO;
using System.Net;
using System.Text;

namespace ZENRIREN.DoMain.Model.Prism
{
    class PrismException : System.Exception  
    {  
        System.Exception e;  
        public PrismResponse Response;  
        public PrismException(WebException e, HttpWebResponse rsp)  
        {  
            this.e = e;  
            this.Response = new PrismResponse(rsp);  
        }  
        public override string ToString()  
        {  
            return "PrismException: " + Response.ToString() + this.e.StackTrace;  
        }  
    }  
    
    public class PrismResponse
    {  
        HttpWebResponse _rsp;
        public string RequestId;  
        string body;   

        public PrismResponse(HttpWebResponse response)  
        {  
            _rsp = response;
            // The response stream is read to the end here with Encoding.Default; ToString returns
            // this stored text instead of reading the stream again.
            StreamReader r = new StreamReader(response.GetResponseStream(), Encoding.Default);  
            body = r.ReadToEnd();  
            RequestId = response.Headers.Get("X-Request-Id");  
        }
        
        public override string ToString() { return body;}  
    }  
}
