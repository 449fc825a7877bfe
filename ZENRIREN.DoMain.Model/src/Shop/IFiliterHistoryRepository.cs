/*
 * Int-keyed repository for FiliterHistory that adds one query returning the histories matching a
 * given FiliterTypeEnum value.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 过滤历史
    /// </summary>
    public interface IFiliterHistoryRepository : IRepository<FiliterHistory, int>, IReadOnlyRepository<FiliterHistory, int>
    {
        IEnumerable<FiliterHistory> FindFiliterHistories(FiliterTypeEnum filiterTypeEnum);
    }
}
