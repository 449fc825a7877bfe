using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Logistics tracking through the vendor (logistics/get_logistics_info: token, session_token,
    /// tid): the shipment of a trade the shop session shipped, with its tracking events
    /// (logistics_orders.json); data is plain JSON (the caller reads it as it is). A trade the
    /// session has no shipment for is refused.
    /// </summary>
    public class LogisticsHandler : Handler
    {
        public override string Prefix
        {
            get { return "/vendor/logistics/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "get_logistics_info")
            {
                Reply(call, false, 404, "未知接口:logistics/" + path, null, 404);
                return;
            }
            if (store.AccountByToken(call["token"]) == null)
            {
                Reply(call, false, VendorApiHandler.BadToken, "token无效,请重新登录", null);
                return;
            }
            var order = store.VendorShops.LogisticsOrders.FirstOrDefault(o => (string)o["session_token"] == call["session_token"]
                                                                             && (string)o["Tid"] == call["tid"]);
            if (order == null)
            {
                Reply(call, false, VendorApiHandler.NotFound, "未查到该订单的物流信息:" + call["tid"], null);
                return;
            }
            var shown = (JObject)order.DeepClone();
            shown.Remove("session_token");
            Reply(call, true, 0, "", shown.ToString(Newtonsoft.Json.Formatting.None));
        }

        private static void Reply(Call call, bool result, int code, string msg, string data, int status = 200)
        {
            call.Json(new JObject { { "result", result }, { "code", code }, { "msg", msg }, { "data", data } }, status);
        }
    }
}
