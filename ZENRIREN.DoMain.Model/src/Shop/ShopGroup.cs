using System.Collections.Generic;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Domain;
using Top.Api.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 店铺组
    /// </summary>
    public class ShopGroup
    {
        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 组装的店铺集合
        /// </summary>
        public IList<BaseShop> ShopCollection { get; set; }
      
    }
}
