/*
 * Reads KuaiDiNiao host addresses from app settings and builds a signed link to the freight site's
 * home page. GetUrl puts the customer name, the phone number and AppStatusService.PublicNetworkIP
 * into a JSON object. It passes that JSON with the app key to Cryp.KuaiDiNiaoEncrypt to get
 * DataSign. It then URL-encodes both strings and appends them with the business ID as query
 * parameters. Any exception on this path yields the bare home page link with no parameters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JdSdk;
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.KuaiDiNiao
{
    public static class KuaiDiNiaoHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// KuaiDiNiao's freight host and its API host: the KuaiDiNiaoFreightUrl and KuaiDiNiaoApiUrl
        /// settings, else the fixed addresses.
        /// </summary>
        internal static string FreightUrl
        {
            // AppSettings gives null for a missing key, so the fallback applies only when the key
            // is absent, not when it is set to an empty string.
            get { return System.Configuration.ConfigurationManager.AppSettings["KuaiDiNiaoFreightUrl"] ?? "http://api.freight.kdniao.com"; }
        }

        internal static string ApiUrl
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["KuaiDiNiaoApiUrl"] ?? "http://api.kdniao.com"; }
        }

        public static string GetUrl(string ebusinessId, string customerName, string mobile, string appkey)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(customerName))
                {
                    // A null, empty or whitespace name is replaced, so CustomerName is never
                    // blank, while mobile is passed through as given, even if null.
                    customerName = "UnKnow";
                }
                var props = new Dictionary<string, string>();
                props.Add("CustomerName", customerName);
                props.Add("PhoneNo", mobile);
                props.Add("IPAddress", AppStatusService.PublicNetworkIP);
                // The name, phone number and IP are written to the info log on every call.
                Logger.InfoFormat("{0},{1},{2}", customerName,mobile,AppStatusService.PublicNetworkIP);
                //使用ASCii字符串加密时，请使用　RequestDataStr 参数的值
                var RequestDataStr = JsonConvert.SerializeObject(props, JdUtils.GetJsonConverters());

                // DataSign is computed over the raw JSON text, before RequestData is URL-encoded
                // on the next line, and the result is then URL-encoded itself.
                var DataSign = System.Web.HttpUtility.UrlEncode(Cryp.KuaiDiNiaoEncrypt(RequestDataStr, appkey, "UTF-8"), System.Text.Encoding.UTF8);
                var RequestData = System.Web.HttpUtility.UrlEncode(RequestDataStr, System.Text.Encoding.UTF8);
                return
                    string.Format("{3}/homeIndex.json?EBusinessID={0}&DataSign={1}&RequestData={2}",
                        ebusinessId,DataSign,RequestData,FreightUrl);
            }
            catch (Exception)
            {
                return
                    FreightUrl + "/homeIndex.json";
            }
        }
    }
}
