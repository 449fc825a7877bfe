using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 运费规则
    /// </summary>
    public interface IRulesRepository : IRepository<Rules, int>, IReadOnlyRepository<Rules, int>
    {
    }
}
