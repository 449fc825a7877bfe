using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;

namespace ZENRIREN.Networks.Clients.TdlApi
{
    /// <summary>
    /// The online checks BaseShop makes per platform. Each returns true while the shop's
    /// authorisation is still valid; a check that fails or cannot be made gives false. The
    /// Taobao, Pinduoduo, Douyin, Kuaishou and Youzan checks are ShopService's own (taken from the
    /// container), the 1688 ones and the subscription check call the vendor server the same way.
    /// The vendor's check_session_expired data is true while the session is valid.
    /// </summary>
    public static class TdlApiServices
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string QueryCodeKey = "YOUR_QUERY_CODE_KEY";

        private static ShopService Shops
        {
            get { return ObjectFactory.GetInstance<ShopService>(); }
        }

        /// <summary>
        /// Whether the Taobao seller has just subscribed to the service (taoseller/is_just_subscribed).
        /// </summary>
        public static bool IsJustSubscribed(BaseShop baseShop)
        {
            return Check("IsJustSubscribed", () => VendorCheck("taoseller/is_just_subscribed", new Dictionary<string, string>
            {
                { "token", AppStatusService.Account.Token },
                { "session_token", baseShop.Token }
            }));
        }

        public static bool CheckTBSessionExpired(BaseShop baseShop)
        {
            return Check("CheckTBSessionExpired", () => Shops.CheckTBSessionExpired(baseShop).IsSuccess);
        }

        /// <summary>
        /// Refreshes the shop's token and expiry; online while that expiry lies ahead.
        /// </summary>
        public static bool CheckPddSessionExpired(BaseShop baseShop)
        {
            return Check("CheckPddSessionExpired", () =>
                Shops.CheckPddSessionExpried(baseShop).IsSuccess && baseShop.OverdueDate > TimeService.ServerTime);
        }

        public static bool CheckDySessionExpired(BaseShop baseShop)
        {
            return Check("CheckDySessionExpired", () => IsValid(Shops.CheckDySessionExpired(baseShop)));
        }

        public static bool CheckKsSessionExpired(BaseShop baseShop)
        {
            return Check("CheckKsSessionExpired", () => IsValid(Shops.CheckKsSessionExpired(baseShop)));
        }

        public static bool CheckYzSessionExpired(BaseShop baseShop)
        {
            return Check("CheckYzSessionExpired", () => IsValid(Shops.CheckYzSessionExpired(baseShop)));
        }

        public static bool CheckA1688SessionExpired(BaseShop baseShop)
        {
            return Check("CheckA1688SessionExpired", () => VendorCheck("ali1688/check_session_expired", SessionParams(baseShop)));
        }

        public static bool CheckA1688C2MSessionExpired(BaseShop baseShop)
        {
            return Check("CheckA1688C2MSessionExpired", () => VendorCheck("ali1688c2m/check_session_expired", SessionParams(baseShop)));
        }

        private static bool IsValid(Response<bool> response)
        {
            return response.IsSuccess && response.Data;
        }

        /// <summary>
        /// The parameters ShopService's Douyin check sends: account token, session id and the
        /// query code over "SellerId,ShopIdent".
        /// </summary>
        private static Dictionary<string, string> SessionParams(BaseShop baseShop)
        {
            return new Dictionary<string, string>
            {
                { "token", AppStatusService.Account.Token },
                { "session_id", baseShop.SessionId.ToString(CultureInfo.InvariantCulture) },
                { "query_code", Cryp.CreateToken(string.Format("{0},{1}", baseShop.SellerId, baseShop.ShopIdent), QueryCodeKey).ToLower() }
            };
        }

        private static bool VendorCheck(string api, Dictionary<string, string> parameters)
        {
            var result = ApiClientHttp.PostString(api, parameters);
            if (!result.Result)
            {
                Logger.ErrorFormat("[TdlApiServices.{0}] code:{1},msg:{2}", api, result.Code, result.Msg);
                return false;
            }
            return ConfusionHelper.UnConfusion<bool>(result.Data);
        }

        private static bool Check(string name, Func<bool> check)
        {
            try
            {
                return check();
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TdlApiServices.{0}]:{1}", name, ErrorHelper.GetErrorMsg(ex));
                return false;
            }
        }
    }
}
