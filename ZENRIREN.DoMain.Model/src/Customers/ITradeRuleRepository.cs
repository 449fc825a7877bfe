/*
 * Defines storage for TradeRule entities keyed by int, adding an existence check by name.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    public interface ITradeRuleRepository : IRepository<TradeRule, int>
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string name);
    }
}
