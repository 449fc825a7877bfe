/*
 * Int-keyed ProductPosInfo repository that adds a lookup by bn, a DataRow mapping and a bulk Reset
 * of a whole list.
 */
using System.Collections.Generic;
using System.Data;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 商品POS资料操作。
    /// </summary>
    public interface IProductPosInfoRepository : IRepository<ProductPosInfo, int>, IReadOnlyRepository<ProductPosInfo, int>
    {
        ProductPosInfo GetModelByBn(string bn);

        /// <summary>
        /// Maps a single System.Data row into one ProductPosInfo entity.
        /// </summary>
        ProductPosInfo DataRowToModel(DataRow row);
        /// <summary>
        /// 删除之前数据，重更新。
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool Reset(List<ProductPosInfo> list);
    }
}
