using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using ZENRIREN.DoMain.Model.SF;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the SF Express XML service (TBApi.SFHttpClient). The request's XML is POSTed as a
    /// form to SFApiUrl: xml=the request XML and verifyCode=Base64 of the MD5 bytes of the XML
    /// followed by the check word (the request's KeyWords). The reply's &lt;Response&gt; XML is
    /// read into TResp. A call that fails on the way (no connection, an error status, a reply that
    /// is not the service's XML) comes back as TResp with Error set, so the caller reports it like
    /// any refusal of the service.
    /// </summary>
    public class SFApiClient
    {
        public TResp DoExecute<TResp>(ISFRequest<TResp> request) where TResp : SFResponse, new()
        {
            try
            {
                var xml = request.GetParamXml();
                var form = new Dictionary<string, string>
                {
                    { "xml", xml },
                    { "verifyCode", VerifyCode(xml, request.KeyWords) }
                };
                int status;
                var text = ClientHttpHelper.PostForm(ClientHttpHelper.Setting("SFApiUrl"), form, null, out status);
                TResp response = null;
                if (ClientHttpHelper.IsSuccessStatus(status))
                {
                    try
                    {
                        response = XmlHelper.ConvertXmlToEntity<TResp>(text);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
                return response ?? Failed<TResp>(status.ToString(CultureInfo.InvariantCulture), ClientHttpHelper.FailText(status, text));
            }
            catch (WebException ex)
            {
                return Failed<TResp>("-1", ex.Message);
            }
        }

        private static string VerifyCode(string xml, string checkWord)
        {
            using (var md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(xml + checkWord)));
            }
        }

        private static TResp Failed<TResp>(string code, string message) where TResp : SFResponse, new()
        {
            return new TResp { Head = "ERR", Error = new SFError { Code = code, Message = message } };
        }
    }
}
