// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's SMS-gift book on its 188 server (the program's Vendor188ApiUrl,
    /// ApiClientHttp.PostStringFor188): "yunqi/get_short_message" gives the gift recorded for a
    /// mobile (shopex_id 0 when there is none yet), "yunqi/give_short_message" records one for a
    /// ShopEx SMS account that has had its Prism present, once a mobile. A form posted to
    /// "/vendor-188/yunqi/{api}", answered with the vendor's envelope (Vendor),
    /// data as ConfusionHelper.Confusion writes it.
    /// </summary>
    public class SmsGiftHandler : Handler
    {
        public override string Prefix
        {
            get { return "/vendor-188/yunqi/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var sms = store.Sms;
            var mobile = call["mobile"];
            if (string.IsNullOrWhiteSpace(mobile))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "mobile不能为空");
                return;
            }
            var gift = sms.Gifts.FirstOrDefault(g => (string)g["mobile"] == mobile);
            switch (path)
            {
                case "get_short_message":
                    Vendor.OkJson(call, gift ?? new JObject
                    {
                        { "shopex_id", 0 }, { "request_id", "" }, { "mobile", mobile }, { "create", 0 },
                        { "goods_code", call["good_code"] }, { "product_code", call["product_code"] }
                    });
                    return;
                case "give_short_message":
                    var shopexId = call["shopexId"];
                    if (gift != null)
                    {
                        Vendor.Fail(call, VendorApiHandler.Exists, "该手机号已领取过赠送短信");
                        return;
                    }
                    if (!sms.Presents.Any(p => (string)p["shopexId"] == shopexId))
                    {
                        Vendor.Fail(call, VendorApiHandler.NotFound, "该短信账号没有赠送记录:" + shopexId);
                        return;
                    }
                    sms.Gifts.Add(new JObject
                    {
                        { "shopex_id", PlatformData.Long(shopexId, 0) }, { "request_id", call["requestId"] }, { "mobile", mobile },
                        { "create", TimeParse.ToTimeStamp(DateTime.Now) }, { "goods_code", call["good_code"] }, { "product_code", call["product_code"] }
                    });
                    Vendor.Reply(call, true, 0, "赠送成功", null);
                    return;
            }
            Vendor.Fail(call, 404, "未知接口:yunqi/" + path, 404);
        }
    }
}
