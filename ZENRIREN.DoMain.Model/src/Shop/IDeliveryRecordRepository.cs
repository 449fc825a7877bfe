/*
 * Generic long-keyed repository for DeliveryRecord, plus a query returning the records for one
 * trade number.
 */
using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    public interface IDeliveryRecordRepository : IRepository<DeliveryRecord, long>, IReadOnlyRepository<DeliveryRecord, long>
    {
        IEnumerable<DeliveryRecord> GetDeliveryRecordsByTradeNo(string tradeNo);
    }
}
