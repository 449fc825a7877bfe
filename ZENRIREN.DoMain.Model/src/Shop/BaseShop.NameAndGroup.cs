/*
 * Adds a group name, a numeric Id and a display name to the partial BaseShop model, which
 * ShopGroup collects under a group name.
 */
using log4net;
using ZENRIREN.DoMain.Infrastructure.Domain;
using Top.Api.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 基础店铺
    /// </summary>
    public partial class BaseShop:BaseModel
    {
        public string GroupName { get; set; }

        public long Id { get; set; }
        /// <summary>
        /// 店铺昵称
        /// </summary>
        public string Name { get; set; }

      
    }
}
