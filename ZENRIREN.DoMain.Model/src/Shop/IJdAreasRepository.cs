using ZENRIREN.DoMain.Infrastructure.Domain;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 京东地区操作。
    /// </summary>
    public interface IJdAreasRepository : IRepository<JdAreas, int>, IReadOnlyRepository<JdAreas, int>
    {
        /// <summary>
        /// 按照级别查询。
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        IEnumerable<JdAreas> FindByLevel(int level);
    }
}
