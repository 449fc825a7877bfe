using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 交易标签
    /// </summary>
    public interface ITradeLabelRepository : IRepository<TradeLabel, int>, IReadOnlyRepository<TradeLabel, int>
    {
    }
}
