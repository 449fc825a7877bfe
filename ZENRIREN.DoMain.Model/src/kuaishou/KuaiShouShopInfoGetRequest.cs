/*
 * Requests the shop's basic information with no business parameters, using the base GET and its
 * empty parameter map, and reads back the shop name and a numeric type.
 */
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 获取店铺基础信息请求
    /// </summary>
    public class KuaiShouShopInfoGetRequest : KuaiShouRequestBase
    {
        public override string Method => "open.shop.info.get";
    }

    public class KuaiShouShopInfoGetResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public KuaiShouShopInfo Data { get; set; }
    }

    /// <summary>
    /// ShopType here is the raw integer from the response, not the ShopType enum.
    /// </summary>
    public class KuaiShouShopInfo
    {
        /// <summary>
        /// 店铺名称
        /// </summary>
        [JsonProperty("shopName")]
        public string ShopName { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        [JsonProperty("shopType")]
        public int ShopType { get; set; }
    }
}
