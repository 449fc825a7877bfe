using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 地区访求。
    /// </summary>
    public interface IRegionRepository : IRepository<Region, long>, IReadOnlyRepository<Region, long>
    {
        /// <summary>
        /// 按照级别获取地产信息。
        /// </summary>
        /// <param name="shopSid"></param>
        /// <returns></returns>
        IEnumerable<Region> FindByLevel(int level);
    }
}
