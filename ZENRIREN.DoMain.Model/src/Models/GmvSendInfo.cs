using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Send time and regions are numeric codes, while the addresses are free text.
    /// </summary>
    public class GmvSendInfo
    {
        /// <summary>
        /// 发货id
        /// </summary>
        public string Tid { set; get; }

        /// <summary>
        /// 订单价格
        /// </summary>
        public Double TotalFee { set; get; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public long SendTime { set; get; }

        /// <summary>
        /// 发货地区
        /// </summary>
        public long SendRegion { set; get; }

        /// <summary>
        /// 收货地区
        /// </summary>
        public long RecRegion { set; get; }

        /// <summary>
        /// 物流名称
        /// </summary>
        public string DlyCorp { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public int ShopType { set; get; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopIdent { set; get; }

        /// <summary>
        /// shopexID
        /// </summary>
        public long ShopexId { set; get; }

        /// <summary>
        /// 节点ID
        /// </summary>
        public long NodeId { set; get; }

        /// <summary>
        /// 店铺版本
        /// </summary>
        public int MdType { set; get; }

        /// <summary>
        /// 物流公司代码
        /// </summary>
        public string DlyCode { set; get; }

        /// <summary>
        /// 发货地址
        /// </summary>
        public string SendAddress { set; get; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public string RecAddress { set; get; }

    }
}
