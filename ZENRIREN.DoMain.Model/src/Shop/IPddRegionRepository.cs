using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 地区访求。
    /// </summary>
    public interface IPddRegionRepository : IRepository<PddRegion, long>, IReadOnlyRepository<PddRegion, long>
    {
        /// <summary>
        /// 按照级别获取地产信息。
        /// </summary>
        /// <param name="shopSid"></param>
        /// <returns></returns>
        IEnumerable<PddRegion> FindByLevel(int level);
    }
}
