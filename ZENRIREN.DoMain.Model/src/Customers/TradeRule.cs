using System;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 导入订单规则 (table TradeRule)
    /// </summary>
    public class TradeRule
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int RuleId { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string RuleName { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public ShopType ShopType { get; set; }

        /// <summary>
        /// 店铺
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable { get; set; }

        /// <summary>
        /// 系统规则
        /// </summary>
        public bool IsSystem { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 规则内容
        /// </summary>
        public string RuleContent { get; set; }

        /// <summary>
        /// 导入文件类型
        /// </summary>
        public FileType FileType { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime ModifyDate { get; set; }
    }
}
