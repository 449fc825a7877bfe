using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 店铺仓库。
    /// </summary>
    public interface IShopRepository : IRepository<BaseShop, int>, IReadOnlyRepository<BaseShop, int>
    {
        #region 添加店铺相关代码

        /// <summary>
        /// 检查选中的店铺是否已经存在。
        /// </summary>
        /// <param name="grandCode"></param>
        /// <param name="nick"></param>
        /// <returns></returns>
        bool Exists(string shopIdent);

        /// <summary>
        /// 根据淘宝昵称获取单条实体数据。
        /// </summary>
        /// <param name="nick"></param>
        /// <returns></returns>
        BaseShop FindBy(ShopType shopType, string shopIdent);

        /// <summary>
        /// 根据shopIdent，shopName获取单条实体数据。
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="shopName"></param>
        /// <returns></returns>
        BaseShop FindBy(ShopType shopType, string shopIdent, string shopName);

        /// <summary>
        /// 更新当前店铺允行状态。
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        bool UpdateIndex(BaseShop shop);

        /// <summary>
        /// 设置店铺状态。
        /// </summary>
        /// <returns></returns>
        bool EnableShop(BaseShop shop);

        /// <summary>
        /// 判断是否存在。
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="shopType"></param>
        /// <returns></returns>
        bool Exists(string shopIdent, ShopType shopType);

        /// <summary>
        /// 判断是否存在。
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="shopType"></param>
        /// <returns></returns>
        bool Exists(long verderId, ShopType shopType);

        /// <summary>
        /// 启用智能发货。
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        bool EnableSmart(BaseShop shop);

        /// <summary>
        /// 获取店铺。
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="sellerId"></param>
        /// <returns></returns>
        BaseShop FindBy(ShopType shopType, long sellerId);
        #endregion
    }
}
