/*
 * Records urgent-delivery messages in the urgentdeliverymessage table and flags the orders they
 * name in the trade and historytrade tables, all through DBHelperFactory.DbHelper. Save creates or
 * refreshes a message row. MarkMatched and MarkAcked later stamp times on rows found by RequestId,
 * so they change nothing until Save has stored that request. MarkTradeUrgent sends one shared
 * UPDATE to both order tables through ExecuteMarkTradeUrgent.
 */
using System;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Repository.Shop
{
    public class UrgentDeliveryMessageRepository
    {
        public bool Save(string requestId, string shopId, string shopName, string tradeOrderCode, string serviceReason, string status, DateTime notifiedAt, DateTime syncedAt)
        {
            // Null shop id, shop name, reason and status become "", while requestId and
            // tradeOrderCode are bound as given.
            DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@RequestId", requestId),
				new MySqlParameter("@ShopId", shopId ?? ""),
				new MySqlParameter("@ShopName", shopName ?? ""),
				new MySqlParameter("@TradeOrderCode", tradeOrderCode),
				new MySqlParameter("@ServiceReason", serviceReason ?? ""),
				new MySqlParameter("@Status", status ?? ""),
				new MySqlParameter("@NotifiedAt", notifiedAt),
				new MySqlParameter("@SyncedAt", syncedAt)
			};
            // When the insert hits an existing unique key, only ServiceReason, Status and SyncedAt
            // are refreshed. ShopId, ShopName, TradeOrderCode and NotifiedAt keep the values from
            // the first insert.
            string sql = "INSERT INTO urgentdeliverymessage(RequestId,ShopId,ShopName,TradeOrderCode,ServiceReason,Status,NotifiedAt,SyncedAt)\r\nVALUES(@RequestId,@ShopId,@ShopName,@TradeOrderCode,@ServiceReason,@Status,@NotifiedAt,@SyncedAt)\r\nON DUPLICATE KEY UPDATE ServiceReason=@ServiceReason,Status=@Status,SyncedAt=@SyncedAt";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        public bool MarkTradeUrgent(int shopId, string tradeNo, string reason, string requestId, DateTime urgentTime)
        {
            // Only the trade result is returned. The historytrade update that follows runs
            // whatever this returns, and its own result is dropped. If this call throws,
            // historytrade is not touched.
            bool hasCurrent = ExecuteMarkTradeUrgent("UPDATE trade SET IsUrgentDelivery=b'1',UrgentDeliveryReason=@Reason,UrgentDeliveryRequestId=@RequestId,UrgentDeliveryTime=@UrgentTime WHERE ShopId=@ShopId AND TradeNo=@TradeNo", shopId, tradeNo, reason, requestId, urgentTime);
            // Replace swaps only the table name, so the SET list and parameters stay identical for
            // both tables.
            ExecuteMarkTradeUrgent("UPDATE trade SET IsUrgentDelivery=b'1',UrgentDeliveryReason=@Reason,UrgentDeliveryRequestId=@RequestId,UrgentDeliveryTime=@UrgentTime WHERE ShopId=@ShopId AND TradeNo=@TradeNo".Replace("UPDATE trade", "UPDATE historytrade"), shopId, tradeNo, reason, requestId, urgentTime);
            return hasCurrent;
        }

        public bool MarkMatched(string requestId, DateTime matchedAt)
        {
            DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@MatchedAt", matchedAt),
				new MySqlParameter("@RequestId", requestId)
			};
            return DBHelperFactory.DbHelper.ExecuteNonQuery("UPDATE urgentdeliverymessage SET MatchedAt=@MatchedAt WHERE RequestId=@RequestId", CommandType.Text, parameters);
        }

        public bool MarkAcked(string requestId, DateTime ackedAt)
        {
            DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@AckedAt", ackedAt),
				new MySqlParameter("@RequestId", requestId)
			};
            return DBHelperFactory.DbHelper.ExecuteNonQuery("UPDATE urgentdeliverymessage SET AckedAt=@AckedAt WHERE RequestId=@RequestId", CommandType.Text, parameters);
        }

        /// <summary>
        /// b'1' in the caller's SQL sets the bit column IsUrgentDelivery. The row is chosen by
        /// ShopId and TradeNo together, and the same five parameters serve either table.
        /// </summary>
        private static bool ExecuteMarkTradeUrgent(string sql, int shopId, string tradeNo, string reason, string requestId, DateTime urgentTime)
        {
            DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Reason", reason),
				new MySqlParameter("@RequestId", requestId),
				new MySqlParameter("@UrgentTime", urgentTime),
				new MySqlParameter("@ShopId", shopId),
				new MySqlParameter("@TradeNo", tradeNo)
			};
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }
    }
}
