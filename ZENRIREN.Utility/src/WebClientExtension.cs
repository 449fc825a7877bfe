/*
 * Extends WebClient so that each request it creates gets a Timeout in milliseconds when the
 * configured value is positive.
 */
using System;
using System.Net;

namespace ZENRIREN.Utility
{
    public class WebClientExtension : WebClient
    {
        public int Timeout { get; set; }


        public WebClientExtension()
            : this(0)
        {
        }

        public WebClientExtension(int timeout)
        {
            Timeout = timeout;
        }


        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            // Zero or a negative value keeps the request's default timeout, and a null request is
            // returned unchanged.
            if (Timeout > 0 && request != null)
            {
                request.Timeout = Timeout;
            }

            return request;
        }
    }
}
