/*
 * Builds the POST request that changes an issued waybill. The waybill number and carrier code
 * identify it and are always sent. Every other field is an optional change: goods and packaging
 * text, package dimensions, weight and volume, receiver address and contact, sender contact,
 * items, remark and extension data. GetParameters gathers them into one dictionary and returns
 * what SortParameters makes of it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 修改面单 请求
    /// </summary>
    public class KuaiShouExpressEbillUpdateRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.ebill.update";

        public override string HttpMethod => "POST";

        /// <summary>
        /// 电子面单面单号
        /// </summary>
        public string WaybillCode { get; set; }

        /// <summary>
        /// 物流公司Code
        /// </summary>
        public string ExpressCompanyCode { get; set; }

        /// <summary>
        /// 内件描述
        /// </summary>
        public string GoodsDescription { get; set; }

        /// <summary>
        /// 包裹描述
        /// </summary>
        public string PackagingDescription { get; set; }

        /// <summary>
        /// 包裹长度
        /// </summary>
        public double? TotalPackageLength { get; set; }

        /// <summary>
        /// 包裹宽度
        /// </summary>
        public double? TotalPackageWidth { get; set; }

        /// <summary>
        /// 包裹重量
        /// </summary>
        public double? TotalPackageWeight { get; set; }

        /// <summary>
        /// 包裹体积
        /// </summary>
        public double? TotalPackageVolume { get; set; }

        /// <summary>
        /// 包裹高度
        /// </summary>
        public double? TotalPackageHeight { get; set; }

        /// <summary>
        /// 商家订单备注
        /// </summary>
        public string TradeOrderRemark { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public string ExtData { get; set; }

        /// <summary>
        /// 收件人地址
        /// </summary>
        public KuaiShouAddressDto ReceiverAddress { get; set; }

        /// <summary>
        /// 收件人联系
        /// </summary>
        public KuaiShouContractDto ReceiverContract { get; set; }

        /// <summary>
        /// 发件人联系
        /// </summary>
        public KuaiShouContractDto SenderContract { get; set; }

        /// <summary>
        /// 商品明细列表
        /// </summary>
        public List<KuaiShouItemDto> ItemList { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            // The two identifying keys go in unconditionally, even when null.
            var parameters = new Dictionary<string, object>
            {
                ["waybillCode"] = WaybillCode,
                ["expressCompanyCode"] = ExpressCompanyCode
            };
            // The thirteen optional fields go through AddIfNotNull in no set order. The nullable
            // doubles let an unset dimension stay null rather than become 0, so a real 0 and a
            // value left unchanged stay distinct.
            AddIfNotNull(parameters, "goodsDescription", GoodsDescription);
            AddIfNotNull(parameters, "packagingDescription", PackagingDescription);
            AddIfNotNull(parameters, "totalPackageLength", TotalPackageLength);
            AddIfNotNull(parameters, "itemList", ItemList);
            AddIfNotNull(parameters, "extData", ExtData);
            AddIfNotNull(parameters, "receiverContract", ReceiverContract);
            AddIfNotNull(parameters, "senderContract", SenderContract);
            AddIfNotNull(parameters, "totalPackageWidth", TotalPackageWidth);
            AddIfNotNull(parameters, "totalPackageWeight", TotalPackageWeight);
            AddIfNotNull(parameters, "tradeOrderRemark", TradeOrderRemark);
            AddIfNotNull(parameters, "totalPackageVolume", TotalPackageVolume);
            AddIfNotNull(parameters, "totalPackageHeight", TotalPackageHeight);
            AddIfNotNull(parameters, "receiverAddress", ReceiverAddress);
            return SortParameters(parameters);
        }
    }
}
