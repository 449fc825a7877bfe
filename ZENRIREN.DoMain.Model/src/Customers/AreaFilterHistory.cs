using System;
using ZENRIREN.DoMain.Infrastructure.Domain;
// ReSharper disable InconsistentNaming

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 历史筛选 
    /// </summary>
    public class AreaFilterHistory :IIdentifier<long>
    {
        
        /// <summary>
        /// 自动编码
        /// </summary>
        public long Id{ get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 筛选条件 json
        /// </summary>
        public string Filter { get; set; }
    }
}
