using System;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Shop
{
    [Serializable]
    public class TradeAttrModel
    {
        /// <summary>
        /// This is not read from JSON by name, so it has to be filled in separately from the
        /// attribute text.
        /// </summary>
        public long TradeNo { get; set; }

        /// <summary>
        /// 催单倒数计时时间
        /// </summary>
        [JsonProperty("cutoffMinutes")]
        public string CutoffMinutes { get; set; }

        /// <summary>
        /// 3pl可否定时
        /// </summary>
        [JsonProperty("3plTiming")]
        public bool ThreePlTiming { get; set; }

        /// <summary>
        /// 订单被唐揽收时间(用于发货统计报表)
        /// 当砖石获取不到该数据时，使用此字段
        /// </summary>
        [JsonProperty("collectTime")]
        public DateTime CollectTime { get; set; }

        /// <summary>
        /// 预约送装日期
        /// </summary>
        [JsonProperty("esDate")]
        public DateTime EsDate { get; set; }

        /// <summary>
        /// 运送服务商代码(物流状态专用)
        /// </summary>
        [JsonProperty("deliveryCps")]
        public string DeliveryCps { get; set; }

        /// <summary>
        /// 订单签收时间(用于发货统计报表)
        /// 当砖石获取不到该数据时，使用此字段
        /// </summary>
        [JsonProperty("deliveryTime")]
        public DateTime DeliveryTime { get; set; }

        /// <summary>
        /// 订单签收时间(用于发货统计报表)
        /// </summary>
        [JsonProperty("signTime")]
        public DateTime SignTime { get; set; }

        /// <summary>
        /// (0:保留流水号不释放 1:释放流水号，锁库存，创建erp订单 2:释放流水号，扣库存)
        /// </summary>
        [JsonProperty("erpHold")]
        public string ErpHold { get; set; }

        /// <summary>
        /// 订单运送方式是否为天猫送还是天猫安装(退分销的时候会把运送方式传回来)
        /// </summary>
        [JsonProperty("tmallDelivery")]
        public bool TmallDelivery { get; set; }

        /// <summary>
        /// 预约送装时段(如：上午)
        /// </summary>
        [JsonProperty("esTime")]
        public string EsTime { get; set; }

        /// <summary>
        /// 服务类型
        /// </summary>
        [JsonProperty("cnService")]
        public string CnService { get; set; }

        /// <summary>
        /// 订单由PC打单置为已发货状态时会传回第一次打单的时间。只有快递发货时会传
        /// </summary>
        [JsonProperty("SendTime")]
        public DateTime SendTime { get; set; }

        /// <summary>
        /// 买家身份识别号
        /// </summary>
        [JsonProperty("buyerTaxNO")]
        public string BuyerTaxNo { get; set; }
    }
}
