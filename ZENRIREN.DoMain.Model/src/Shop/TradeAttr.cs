using System;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 交易属性
    /// </summary>
    public class TradeAttr
    {
        /// <summary>
        /// 交易订单
        /// </summary>
        public long TradeNo { get; set; }
        /// <summary>
        /// 截单停拣时间
        /// </summary>
        public long CutoffMinutes { get; set; }
        /// <summary>
        /// 是否三方物流承运
        /// </summary>
        public bool ThreePlTiming { get; set; }
        /// <summary>
        /// Plain auto-property with no change notification, unlike the model classes; a value never
        /// set stays DateTime.MinValue, as do the other DateTime fields here.
        /// </summary>
        public DateTime CollectTime { get; set; }
        /// <summary>
        /// 预计送达时间
        /// </summary>
        public DateTime EsDate { get; set; }
        /// <summary>
        /// 配送商户
        /// </summary>
        public string DeliveryCps { get; set; }
        /// <summary>
        /// 配送时间
        /// </summary>
        public DateTime DeliveryTime { get; set; }
        
        /// <summary>
        /// 订单签收时间
        /// </summary>
        public DateTime SignTime { get; set; }
        /// <summary>
        /// ERP审核问题
        /// </summary>
        public string ErpHold { get; set; }
        /// <summary>
        /// 是否造猫猫预留单
        /// </summary>
        public bool TmallDelivery { get; set; }
        /// <summary>
        /// 预计送达时间
        /// </summary>
        public int EsTime { get; set; }
        /// <summary>
        /// 特殊备注
        /// </summary>
        public string CnService { get; set; }

        /// <summary>
        /// 订单到达物流中心
        /// </summary>
        public DateTime SendTime { get; set; }
    }
}
