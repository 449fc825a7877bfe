using System;

namespace ZENRIREN.DoMain.Model.Assist
{
    /// <summary>
    /// 发货地址 (table deliveryaddress): the sender address of a template.
    /// </summary>
    public class DeliveryAddress : ICloneable
    {
        public int Id { get; set; }

        /// <summary>
        /// 模板
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// 发件人
        /// </summary>
        public string Name { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string AddressDetail { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// 网点编码
        /// </summary>
        public string PointCode { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// 订单总数量
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 已经发货的订单数量
        /// </summary>
        public int UserDlyCount { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
