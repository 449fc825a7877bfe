// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Logistics tracking through the vendor (logistics/get_logistics_info: token, session_token,
    /// tid): the shipment of a trade the shop session shipped (logistics_orders.json); data is
    /// plain JSON (the caller reads it as it is). A trade the session has no shipment for is
    /// refused.
    /// </summary>
    public class LogisticsHandler : VendorShopHandler
    {
        public LogisticsHandler()
            : base("/vendor/logistics/")
        {
        }

        protected override bool Answer(Call call, string api, Store store)
        {
            if (api != "logistics/get_logistics_info") return false;
            var order = store.VendorShops.LogisticsOrders.FirstOrDefault(o => (string)o["session_token"] == call["session_token"]
                                                                             && (string)o["Tid"] == call["tid"]);
            if (order == null)
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "未查到该订单的物流信息:" + call["tid"]);
                return true;
            }
            var shown = (JObject)order.DeepClone();
            shown.Remove("session_token");
            Vendor.Reply(call, true, 0, "", shown.ToString(Formatting.None));
            return true;
        }
    }
}
