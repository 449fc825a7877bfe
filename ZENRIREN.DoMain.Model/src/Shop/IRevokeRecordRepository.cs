using ZENRIREN.DoMain.Infrastructure.Domain;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 补打发货操作。
    /// </summary>
    public interface IRevokeRecordRepository : IRepository<RevokeRecord, long>, IReadOnlyRepository<RevokeRecord, long>
    {
        /// <summary>
        /// 根据订单编号查询补打发货记录。
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        IEnumerable<RevokeRecord> GetRevokeRecordByTradeNo(string tradeNo);
    }
}
