using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 打印发货操作。
    /// </summary>
    public interface IPrintRecordRepository : IRepository<PrintRecord, long>, IReadOnlyRepository<PrintRecord, long>
    {
        /// <summary>
        /// 根据订单查询打印数据。
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        IEnumerable<PrintRecord> GetPrintRecordsByTradeNo(string tradeNo);

        /// <summary>
        /// 更改补打状态。
        /// </summary>
        /// <returns></returns>
        bool UpdatePrintRecordForIsRevoke(string tradeNo);

        /// <summary>
        /// 根据过滤条件。
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        IEnumerable<PrintRecord> GetPrintRecordsByFilter(string filter);

        /// <summary>
        /// 根据时间获取打印记录。
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        IEnumerable<PrintRecord> GetPrintRecordsByPrintTime(long startTime, long endTime, MdType mdType, int shopId);

        /// <summary>
        /// 根据时间获取打印记录。
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        IEnumerable<PrintRecord> GetPrintRecordsByPrintTime(long startTime, long endTime, MdType mdType);

        /// <summary>
        /// 根据时间获取打印记录。
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        IEnumerable<PrintRecord> GetPrintRecordsByPrintTime(long startTime, long endTime, string mdTypes, int shopId);

        /// <summary>
        /// 根据更改补打状态标识
        /// </summary>
        /// <param name="printRecord"></param>
        /// <returns></returns>
        bool UpdatePrintRecordForIsRevoke(PrintRecord model);

        /// <summary>
        ///根据Filter返回打印记录Count
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        int GetPrintRecordCountByFilter(string filter);

        /// <summary>
        /// 获取打印次数。
        /// </summary>
        /// <param name="tradeNos"></param>
        /// <param name="mdType"></param>
        /// <returns></returns>
        Dictionary<string, int> GetPrintRecordCount(string tradeids, MdType mdType = MdType.发货单);

        /// <summary>
        /// 根据订单编号删除发货单记录。
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        bool Remove(string tradeNo);

        /// <summary>
        /// 根据时间删除数据。
        /// </summary>
        /// <param name="endTime"></param>
        /// <returns></returns>
        bool Remove(long endTime);
    }
}
