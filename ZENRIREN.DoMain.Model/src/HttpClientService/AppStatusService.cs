using System;
using System.Reflection;
using Top.Api.Parser;
using Top.Api.Response;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Models;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// State of the running program that the services read: the signed-in account (its Token and
    /// TempToken go with every vendor call), the user's public IP, the YunQi (matrix) sign-in,
    /// the program's version and the parser of Taobao trade replies. The sign-in sets Account,
    /// PublicNetworkIP and YunQiInfo; before it Account is empty and YunQiInfo null.
    /// </summary>
    public static class AppStatusService
    {
        private static readonly TopJsonParser<TradeFullinfoGetResponse> TradeParser = new TopJsonParser<TradeFullinfoGetResponse>();

        static AppStatusService()
        {
            Account = new Account();
        }

        public static Account Account { get; set; }

        public static string PublicNetworkIP { get; set; }

        public static YunQiInfo YunQiInfo { get; set; }

        /// <summary>
        /// The version of the program that runs (its entry assembly).
        /// </summary>
        public static Version Version
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(AppStatusService).Assembly).GetName().Version; }
        }

        /// <summary>
        /// Reads the text of a taobao.trade.fullinfo.get reply.
        /// </summary>
        public static TopJsonParser<TradeFullinfoGetResponse> TaobaoOrderParse
        {
            get { return TradeParser; }
        }
    }
}
