using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the vendor's own API servers. Each variant posts the caller's parameters as a
    /// UTF-8 form to "{base address}/{api}" and reads the JSON reply envelope; the base address of
    /// each server comes from App.config appSettings:
    /// PostString → VendorApiUrl, PostPddString and PostPinduoduo → VendorPddApiUrl (the PDD cloud
    /// proxy), DouyinPostString → VendorDouyinApiUrl, KuaiShouPostString → VendorKuaiShouApiUrl,
    /// PostStringFor188 → Vendor188ApiUrl, PostV2String → VendorV2ApiUrl, YunPostString →
    /// YunApiUrl. The callers add the account token and query codes themselves.
    /// A reply with an error status that is not an envelope becomes a failed result with the HTTP
    /// status as Code; a call that gets no reply at all throws.
    /// </summary>
    public static class ApiClientHttp
    {
        private static readonly MallHttpClient Mall = new MallHttpClient();
        private static readonly PddHttpClient Pdd = new PddHttpClient();

        /// <summary>
        /// 云仓 (YunMall) open platform client.
        /// </summary>
        public static MallHttpClient MallHttpClient
        {
            get { return Mall; }
        }

        /// <summary>
        /// Pinduoduo open platform client (pdd.* api names).
        /// </summary>
        public static PddHttpClient PddHttpClient
        {
            get { return Pdd; }
        }

        public static ApiResult<string> PostString(string api, Dictionary<string, string> parameters)
        {
            return Post<string>("VendorApiUrl", api, parameters, null);
        }

        /// <summary>
        /// The PDD cloud proxy. headers carry X-PDD-Pati and X-PDD-PageCode where the call needs
        /// them; Data is plain JSON (read with ConfusionHelper.Deserialize).
        /// </summary>
        public static ApiResult<string> PostPddString(string api, Dictionary<string, string> parameters, Dictionary<string, string> headers = null)
        {
            return Post<string>("VendorPddApiUrl", api, parameters, headers);
        }

        /// <summary>
        /// The Douyin relay answers with Data already in its final shape.
        /// </summary>
        public static ApiResult<T> DouyinPostString<T>(string api, Dictionary<string, string> parameters)
        {
            return Post<T>("VendorDouyinApiUrl", api, parameters, null);
        }

        public static ApiResult<string> KuaiShouPostString(string api, Dictionary<string, string> parameters)
        {
            return Post<string>("VendorKuaiShouApiUrl", api, parameters, null);
        }

        public static ApiResult<string> PostStringFor188(string api, Dictionary<string, string> parameters)
        {
            return Post<string>("Vendor188ApiUrl", api, parameters, null);
        }

        /// <summary>
        /// The V2 server answers {rsp, res, data}; a reply that is not that envelope becomes
        /// Rsp "fail" with the reason in Data.
        /// </summary>
        public static ApiV2Result PostV2String(string api, Dictionary<string, string> parameters)
        {
            var url = ClientHttpHelper.Combine(ClientHttpHelper.Setting("VendorV2ApiUrl"), api);
            int status;
            var text = ClientHttpHelper.PostForm(url, parameters, null, out status);
            var result = ClientHttpHelper.ReadReply<ApiV2Result>(url, status, text);
            if (result == null || result.Rsp == null)
            {
                return new ApiV2Result { Rsp = "fail", Res = status, Data = ClientHttpHelper.FailText(status, text) };
            }
            return result;
        }

        public static YunResult YunPostString(string api, Dictionary<string, string> parameters)
        {
            var url = ClientHttpHelper.Combine(ClientHttpHelper.Setting("YunApiUrl"), api);
            int status;
            var text = ClientHttpHelper.PostForm(url, parameters, null, out status);
            var result = ClientHttpHelper.ReadReply<YunResult>(url, status, text);
            if (result == null)
            {
                return new YunResult { success = false, code = status, msg = ClientHttpHelper.FailText(status, text) };
            }
            if (!ClientHttpHelper.IsSuccessStatus(status)) result.success = false;
            return result;
        }

        /// <summary>
        /// Posts the JSON body of a PDD OPLB decrypt call to "oplb/{phone|name|address|address_detail}"
        /// of the PDD cloud proxy (the field chosen by pddEnum) and returns the reply text as it is.
        /// </summary>
        public static string PostPinduoduo(string json, PddEnum pddEnum, Dictionary<string, string> headers)
        {
            var url = ClientHttpHelper.Combine(ClientHttpHelper.Setting("VendorPddApiUrl"), "oplb/" + OplbPath(pddEnum));
            int status;
            return ClientHttpHelper.Send("POST", url, "application/json;charset=utf-8", json, headers, out status);
        }

        private static string OplbPath(PddEnum pddEnum)
        {
            switch (pddEnum)
            {
                case PddEnum.Name:
                    return "name";
                case PddEnum.Address:
                    return "address";
                case PddEnum.AddressDetail:
                    return "address_detail";
                default:
                    return "phone";
            }
        }

        private static ApiResult<T> Post<T>(string settingKey, string api, Dictionary<string, string> parameters, Dictionary<string, string> headers)
        {
            var url = ClientHttpHelper.Combine(ClientHttpHelper.Setting(settingKey), api);
            int status;
            var text = ClientHttpHelper.PostForm(url, parameters, headers, out status);
            var result = ClientHttpHelper.ReadReply<ApiResult<T>>(url, status, text);
            if (result == null)
            {
                return new ApiResult<T> { Result = false, Code = status, Msg = ClientHttpHelper.FailText(status, text) };
            }
            if (!ClientHttpHelper.IsSuccessStatus(status)) result.Result = false;
            return result;
        }
    }
}
