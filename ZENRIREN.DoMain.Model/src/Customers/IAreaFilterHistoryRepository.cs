using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 历史筛选
    /// </summary>
    public interface IAreaFilterHistoryRepository : IRepository<AreaFilterHistory, int>, IReadOnlyRepository<AreaFilterHistory, int>
    {
    }
}
