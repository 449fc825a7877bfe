/*
 * Models the POST call that marks an order as shipped with a tracking number, plus an empty
 * response that relies on the base status fields. GetParameters always sends orderId, expressCode
 * and expressNo, adds the optional fields only when they are set, and returns the map sorted by
 * key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 商家卖货-订单发货
    /// </summary>
    public class KuaiShouSellerOrderGoodsDeliverRequest : KuaiShouRequestBase
    {
        public override string Method => "open.seller.order.goods.deliver";

        public override string HttpMethod => "POST";

        /// <summary>
        /// 退货地址id
        /// </summary>
        public long? ReturnAddressId { get; set; }

        /// <summary>
        /// 质保信息配置，仅质保发货需要传
        /// </summary>
        public string QualityParam { get; set; }

        /// <summary>
        /// 快递单号
        /// </summary>
        public string ExpressNo { get; set; }

        /// <summary>
        /// 快递公司编码
        /// </summary>
        public int ExpressCode { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 批量序列号入参
        /// </summary>
        public List<string> SerialNumberList { get; set; }

        /// <summary>
        /// 批量Imei入参
        /// </summary>
        public List<string> ImeiList { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            var param = new Dictionary<string, object>();

            // Null optional fields are omitted, and a whitespace-only QualityParam is omitted too,
            // but an empty list is still sent.
            AddIfNotNull(param, "returnAddressId", ReturnAddressId);
            AddIfNotNull(param, "qualityParam", QualityParam);
            // ExpressNo is added even when it is null, so the key is present with a null value.
            param["expressNo"] = ExpressNo;
            param["expressCode"] = ExpressCode;
            param["orderId"] = OrderId;
            AddIfNotNull(param, "serialNumberList", SerialNumberList);
            AddIfNotNull(param, "imeiList", ImeiList);

            return SortParameters(param);
        }
    }

    /// <summary>
    /// Success is read from the inherited fields, for example IsSuccess.
    /// </summary>
    public class KuaiShouSellerOrderGoodsDeliverResponse : KuaiShouResponse
    {
    }
}
