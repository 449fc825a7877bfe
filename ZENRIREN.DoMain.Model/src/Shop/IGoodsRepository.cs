using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 商品资料操作。
    /// </summary>
    public interface IGoodsRepository : IRepository<Goods, long>, IReadOnlyRepository<Goods, long>
    {
        /// <summary>
        /// 按照商铺SID获取所有的商品。
        /// </summary>
        /// <param name="shopSid"></param>
        /// <returns></returns>
        ObservableCollection<Goods> FindAll(string shopIdent);

        /// <summary>
        /// 按照商铺SID和商家编码获取实体。
        /// </summary>
        /// <param name="shopSid"></param>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        Goods GetGoodsByItemCode(string itemCode, string shopIdent);

        /// <summary>
        /// 是否存在实体。
        /// </summary>
        /// <param name="shopSid"></param>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        bool Exists(string shopIdent, string itemCode);

        /// <summary>
        /// 获取商品数据。
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        List<Goods> GetGoodes(string filter);

        /// <summary>
        /// 获取商品数据总数。
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        int GetGoodesCount(string filter);

        /// <summary>
        /// 更新所有选中商品是否删除。
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isDelete"></param>
        /// <returns></returns>
        bool UpdateIsDelete(string ids, bool isDelete);

        /// <summary>
        /// 移除当前商品。
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool RemoveGoods(string ids);

        /// <summary>
        /// 添加商品图片。
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        bool AddImage(Image image);

        /// <summary>
        /// 根据商品编号，获取图片。
        /// </summary>
        /// <param name="wareId"></param>
        /// <returns></returns>
        IEnumerable<Image> GetImages(long wareId);

        /// <summary>
        /// 删除商品图片。
        /// </summary>
        /// <param name="imageId"></param>
        /// <returns></returns>
        bool RemoveImage(long imageId, long wareId);

        /// <summary>
        /// 更新商品图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        bool UpdateImage(Image image);

        /// <summary>
        /// 获取商品图片
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        Image GetImage(long imageId, long wareId);
    }
}
