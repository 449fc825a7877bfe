/*
 * Long-keyed DyRegion repository that adds a query by level and an existence check on an id and
 * parent id pair.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 行政区域
    /// </summary>
    public interface IDyRegionRepository : IRepository<DyRegion, long>, IReadOnlyRepository<DyRegion, long>
    {
        IEnumerable<DyRegion> FindByLevel(int level);
        bool Exists(long id, long parentId);
    }
}
