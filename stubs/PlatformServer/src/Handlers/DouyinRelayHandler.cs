// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's Douyin relay (the program's VendorDouyinApiUrl, called through
    /// ApiClientHttp.DouyinPostString): the notices the relay collected from Douyin's messages
    /// for each shop, address changes and refunds (douyin_address_notices.json,
    /// douyin_refund_notices.json, douyin_refund_tags.json; each item carries pid and shopId, and
    /// the tagged refunds tag). get_* gives a shop's notices not yet saved, save_* marks those of
    /// one order (pid) saved. A form posted to "/vendor-dy/dy/{api}", answered with
    /// the vendor's envelope (Vendor), data in plain JSON.
    /// </summary>
    public class DouyinRelayHandler : Handler
    {
        public override string Prefix
        {
            get { return "/vendor-dy/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var state = store.Douyin;
            switch (path)
            {
                case "dy/getAddressNotice":
                    Unread(call, state.AddressNotices, null);
                    return;
                case "dy/saveAddressNotice":
                    Save(call, state.AddressNotices);
                    return;
                case "dy/getRefundTrades":
                    Unread(call, state.RefundNotices, null);
                    return;
                case "dy/saveRefundTrade":
                    Save(call, state.RefundNotices);
                    return;
                case "dy/getRefundTradesForTag":
                    int tag;
                    if (!int.TryParse(call["tag"], out tag))
                    {
                        Vendor.Reply(call, false, VendorApiHandler.BadParameter, "tag须是整数", null);
                        return;
                    }
                    Unread(call, state.RefundTags, tag);
                    return;
                case "dy/saveRefundTradesForTag":
                    Save(call, state.RefundTags);
                    return;
            }
            Vendor.Reply(call, false, 404, "未知接口:" + path, null, 404);
        }

        private static void Unread(Call call, List<JObject> notices, int? tag)
        {
            var shopId = call["shopId"];
            if (string.IsNullOrWhiteSpace(shopId))
            {
                Vendor.Reply(call, false, VendorApiHandler.BadParameter, "shopId不能为空", null);
                return;
            }
            Vendor.Reply(call, true, 0, "", new JArray(notices.Where(n => (string)n["shopId"] == shopId && !((bool?)n["isRead"] ?? false)
                                                                     && (tag == null || (int?)n["tag"] == tag))));
        }

        private static void Save(Call call, List<JObject> notices)
        {
            var pid = call["pid"];
            var mine = notices.Where(n => (string)n["pid"] == pid).ToList();
            if (string.IsNullOrWhiteSpace(pid) || mine.Count == 0)
            {
                Vendor.Reply(call, false, VendorApiHandler.NotFound, "未找到该订单的通知:" + pid, null);
                return;
            }
            foreach (var notice in mine)
            {
                notice["isRead"] = true;
            }
            Vendor.Reply(call, true, 0, "", "已保存" + mine.Count + "条通知");
        }
    }
}
