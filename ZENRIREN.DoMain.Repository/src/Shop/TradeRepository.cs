/*
 * Reads and writes order data in MySQL for the trade table and its side tables tradeattr,
 * tradedetail and guoguodetail, and deletes matching order rows, sending every statement through
 * DBHelperFactory.DbHelper. Queries turn each trade row into a Trade either from a DataTable row
 * (ConvertDataRowToEntity) or from an open reader (ConvertReaderToEntity); both fetch the matching
 * TradeDetail for TB shops, and only the reader path passes CUSTOMER trades through
 * ConfusionHelper.UnConfusion. Writes are mostly narrow updates of a few columns keyed by TradeId,
 * plus a full-row Save keyed by ShopId and TradeNo and an Add insert. Comma-separated id lists
 * become bound Int64 parameters through BuildIdParameters. The only shared state is two static
 * lock objects that serialize the trade insert and the two detail inserts within one process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using System.Data.Common;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// Implements ITradeRepository over MySQL with no per-instance state, so separate instances
    /// behave alike and share the two static locks. Several interface members throw
    /// NotSupportedException instead of querying, so the usable reads are GetTrade, GetTrades, the
    /// filter-based counts and sums, and the Exists overloads taking a shop and trade number or a
    /// long id.
    /// </summary>
    public class TradeRepository : ITradeRepository
    {
        /// <summary>
        /// Static, so every TradeRepository instance in the process shares it; Add holds it while
        /// building and executing its insert, which makes concurrent Add calls here run one at a
        /// time but does not coordinate with other processes writing the same table.
        /// </summary>
        private static readonly object LockObj = new object();

        /// <summary>
        /// Shared by AddTradeDetail and AddGuoGuoDetail, so an insert into tradedetail and one into
        /// guoguodetail never run at the same moment within this process, even though they touch
        /// different tables.
        /// </summary>
        private static readonly object TradeDetailObj = new object();

        /// <summary>
        /// 将逗号分隔的编号列表转换为参数占位符
        /// </summary>
        private static string BuildIdParameters(string ids, string prefix, List<MySqlParameter> parameters)
        {
            // Turns a comma-separated id string into bound Int64 parameters and returns their
            // names joined with commas, ready for an IN (...) clause. Names are numbered from
            // parameters.Count, so new entries are appended to the caller's list and, if it
            // already holds parameters, the numbering continues instead of clashing. Example: ids
            // "7, 9,,12" with prefix "TradeId" and an empty list add @TradeId0=7, @TradeId1=9 and
            // @TradeId2=12 and return "@TradeId0,@TradeId1,@TradeId2".
            var names = new List<string>();
            // A null string is treated as empty, and RemoveEmptyEntries drops the gap between
            // doubled commas, so null, empty or comma-only input adds no parameters and returns an
            // empty string.
            foreach (var id in (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Catches entries made only of spaces, such as the middle one in "1, ,2", which
                // RemoveEmptyEntries keeps because they are not zero-length.
                if (string.IsNullOrWhiteSpace(id))
                {
                    continue;
                }
                // The running count makes each name unique within one command; GeTradesForReport,
                // for instance, starts from an empty list and gets @ShopId0, @ShopId1 and so on.
                string name = "@" + prefix + parameters.Count;
                // Each entry is trimmed and parsed with long.Parse, so a non-numeric entry throws
                // FormatException and one outside the Int64 range throws OverflowException;
                // parameters added before the failing entry stay in the caller's list.
                parameters.Add(new MySqlParameter(name, MySqlDbType.Int64) { Value = long.Parse(id.Trim()) });
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// 更改订单标记
        /// </summary>
        /// <param name="oldTradeLabel"></param>
        /// <param name="newTradeLabel"></param>
        /// <returns></returns>
        public bool UpdateTradeLabel(string oldTradeLabel, string newTradeLabel)
        {
            // Relabels every trade whose TradeLabel equals oldTradeLabel, across all shops, since
            // the statement has no ShopId condition. If oldTradeLabel is null the comparison
            // TradeLabel = NULL is never true in SQL, so no row changes.
            MySqlParameter[] parameters = 
            {
                new MySqlParameter("@NewTradeLabel",MySqlDbType.VarChar,100){Value=newTradeLabel},
                new MySqlParameter("@OldTradeLabel",  MySqlDbType.VarChar,100){Value=oldTradeLabel}
            };
            // Plain equality, so whether labels that differ only in letter case match depends on
            // the column's collation in MySQL.
            string sql = " update `trade` set `TradeLabel`=@NewTradeLabel "
                         + " where  `TradeLabel`=@OldTradeLabel";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// Writes only DlyBillNo and PrintNo for the trade matching TradeId; null values on the
        /// Trade are stored as empty strings, so this method never sets these columns to NULL.
        /// </summary>
        public bool UpdateTradeForAssociation(Trade trade)
        {
            MySqlParameter[] parameters = 
            {
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value=trade.DlyBillNo??""},
                new MySqlParameter("@PrintNo",  MySqlDbType.VarChar,255){Value=trade.PrintNo??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
                       };
            string sql = " update `trade` set `DlyBillNo`=@DlyBillNo,`PrintNo`=@PrintNo" +
                         " where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新订单状态信息
        /// </summary>
        /// <param name="trade">订单信息</param>
        /// <returns></returns>
        public bool UpdateTradeStatus(Trade trade)
        {
            // Copies seven columns (the five status enums, StateDesc and IsDemo) onto the row with
            // the same TradeId; enum properties are cast to int so the Int32 parameters carry
            // their numeric values. Columns outside the SET list keep their stored values, so the
            // caller only needs TradeId and these fields filled in.
            MySqlParameter[] parameters = 
            {
                   new MySqlParameter("@DlyBillStatus",MySqlDbType.Int32){Value=(int)trade.DlyBillStatus},
                new MySqlParameter("@StateDesc",  MySqlDbType.VarChar,200){Value=trade.StateDesc},
                                  new MySqlParameter("@RefundStatus",MySqlDbType.Int32){Value=(int)trade.RefundStatus},
                new MySqlParameter("@ShipBillStatus",  MySqlDbType.Int32){Value=(int)trade.ShipBillStatus},
                                               new MySqlParameter("@ShipStatus",  MySqlDbType.Int32){Value=(int)trade.ShipStatus},
                                               new MySqlParameter("@TradeStatus",  MySqlDbType.Int32){Value=(int)trade.TradeStatus},
                                               new MySqlParameter("@IsDemo",  MySqlDbType.Bit){Value=trade.IsDemo},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
                       };
            string sql =
                " update `trade` set `DlyBillStatus`=@DlyBillStatus,`StateDesc`=@StateDesc,`RefundStatus`=@RefundStatus, `ShipBillStatus`=@ShipBillStatus "
                + ",`ShipStatus`=@ShipStatus,`TradeStatus`=@TradeStatus,`IsDemo`=@IsDemo " +
                " where `TradeId` =@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新订单退款状态信息
        /// </summary>
        /// <param name="refundType">退款类型</param>
        /// <param name="tradeNo">订单编号</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public bool UpdateTradeForRefundStatus(RefundType refundType, string tradeNo, int shopId)
        {
            // Changes the refund status of one shop's trade found by trade number rather than by
            // TradeId; requiring the shop as well means a trade number shared by two shops only
            // changes the row of the given shop.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@TradeNo",  MySqlDbType.VarChar,150){Value=tradeNo}
            };
            // Only TradeNo is bound; refund type and shop id are formatted into the text as
            // integers. Example: a RefundType whose value is 2 and shopId 15 give `RefundStatus`=2
            // where `ShopId`=15 AND `TradeNo` = @TradeNo.
            string sql = string.Format(
                " update `trade` set `RefundStatus`={0} where `ShopId`={1} AND `TradeNo` = @TradeNo ",
                (int)refundType, shopId);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }
        /// <summary>
        /// 更新订单属性、商品编号信息
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateGoodsInfo(Trade trade)
        {
            // Rewrites the goods attribute text, seller code, title and goods count of the trade
            // matching TradeId, storing null strings as empty strings; status, address and billing
            // columns are left untouched.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@GoodsAttr",MySqlDbType.VarChar,300){Value= trade.GoodsAttr??""},
                new MySqlParameter("@GoodsSellCode",  MySqlDbType.VarChar,200){Value=trade.GoodsSellCode??""},
                new MySqlParameter("@Title",  MySqlDbType.VarChar,255){Value=trade.Title??""},
                new MySqlParameter("@GoodsAmount",  MySqlDbType.Int32){Value=trade.GoodsAmount},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
            };
            string sql = " update `trade` set `GoodsAttr`=@GoodsAttr,`GoodsSellCode`=@GoodsSellCode,`Title`=@Title,`GoodsAmount`=@GoodsAmount" +
                         " where `TradeId` =@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        ///  更新订单锁定
        /// </summary>
        /// <param name="tradeIds"></param>
        /// <param name="baseState"></param>
        /// <returns></returns>
        public bool UpdateTradeLockState(string tradeIds, BaseState baseState)
        {
            // Sets BaseState on every trade in the comma-separated id list. Example: tradeIds
            // "7,8" give update `trade` set `BaseState`=n where `TradeId` in
            // (@TradeId0,@TradeId1), with n the state's integer value written into the text.
            var parameters = new List<MySqlParameter>();
            // The format arguments are listed in the opposite order to their use in the text: {0}
            // takes the parameter names and {1} the state, so swapping them while editing would
            // put the state inside the IN list.
            string sql = string.Format(" update `trade` set `BaseState`={1} where `TradeId` in ({0})",
                BuildIdParameters(tradeIds, "TradeId", parameters),
                (int)baseState);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// 更新发货单打印次数
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="invoiceTemplateName"></param>
        /// <param name="shipStatus"></param>
        /// <param name="printNo"></param>
        /// <returns></returns>
        public bool UpdateInvoiceTemplate(long tradeId,string invoiceTemplateName,StatusEnum shipStatus,string printNo)
        {
            // Sets the invoice template name, PrintNo and ShipBillStatus of one trade; the
            // shipStatus argument is written to the ShipBillStatus column, not to ShipStatus. Null
            // template names and print numbers are stored as empty strings.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@InvoiceTemplateName",  MySqlDbType.VarChar,100){Value=invoiceTemplateName??""},
                new MySqlParameter("@PrintNo",  MySqlDbType.VarChar,50){Value=printNo??""}
            };
            // tradeId and the status's integer value are formatted into the SQL text; only the two
            // strings travel as parameters.
            string sql = string.Format(" update `trade` set `invoiceTemplateName`=@InvoiceTemplateName , ShipBillStatus={1},`PrintNo`=@PrintNo where `TradeId` = {0}", tradeId, (int)shipStatus);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 根据订单更新商品名称
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateGoodName(Trade trade)
        {
            // Sets only Title on the trade matching TradeId; every other column keeps its stored
            // value.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@Title",  MySqlDbType.VarChar,255){Value=trade.Title},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
            };
            string sql = " update `trade` set `Title`=@Title " +
                         " where `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        ///  根据条件更新其商品名称
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="titile"></param>
        /// <returns></returns>
        public bool UpdateGoodName(string filter, string titile)
        {
            // Sets Title on every trade matched by the caller's condition, appended after "where"
            // verbatim. Unlike GetTrades, this always adds the keyword, so the filter must be a
            // bare condition such as "ShopId=3" and must not begin with where.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@Title",  MySqlDbType.VarChar,255){Value=titile},
            };
            // The whole text goes through string.Format with no arguments, so braces in the filter
            // are read as format items: "{{" collapses to "{" and a lone "{0}" throws
            // FormatException; filters passed here must therefore avoid braces.
            string sql = string.Format(" update `trade` set `Title`=@Title " +
                         " where  " + filter);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 获取店铺下的交易概况
        /// </summary>
        /// <param name="shopIds">店铺Id集合</param>
        /// <param name="sDate">起始时间</param>
        /// <param name="eDate">结束时间</param>
        /// <returns></returns>
        public List<ReportModel> GeTradesForReport(List<string> shopIds,DateTime sDate,DateTime eDate)
        {
            // Shop ids arrive as strings and are re-parsed as Int64 parameters by
            // BuildIdParameters, so each must be a whole number; a non-numeric id throws before
            // the query runs.
            string shopidStr = string.Join(",", shopIds);
            var reports = new List<ReportModel>();
            // An empty list, or one whose single entry is blank, joins to a blank string and
            // returns an empty report without a query.
            if (string.IsNullOrWhiteSpace(shopidStr))
            {
                return reports;
            }
            var parameters = new List<MySqlParameter>();
            // Sums SellerRecvRefund per calendar day of CreatedTime. sDate is formatted as a bare
            // date, which MySQL compares as that day at 00:00:00, and eDate gets 23:59:59
            // appended, so both end days are included in full and the same day for both covers
            // exactly that day. Any time of day on the DateTime arguments is dropped by the
            // format. Days with no trades produce no row.
            string sql = string.Format(" SELECT   date_format(CreatedTime, '%Y-%m-%d' ) as `Create`,SUM(SellerRecvRefund) Price FROM trade where CreatedTime BETWEEN '{0}' and '{1} 23:59:59' and shopid in ({2}) GROUP BY date_format(CreatedTime, '%Y-%m-%d' ) ",
                                       sDate.ToString("yyyy-MM-dd"), eDate.ToString("yyyy-MM-dd"), BuildIdParameters(shopidStr, "ShopId", parameters));
            // The parameter list is the one BuildIdParameters filled while the SQL text was
            // formatted, so the names in the IN list and the bound values match one to one.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, parameters.ToArray());
            while (reader.Read())
            {
                // CreateTime keeps the year-month-day string produced by date_format rather than a
                // DateTime, and Price is that day's sum converted to double.
                var report = new ReportModel()
                                 {
                                     CreateTime = reader["Create"].ToString(),
                                     Price = Convert.ToDouble(reader["Price"])
                                 };
                reports.Add(report);
            }
            reader.Close();
            return reports;
        }

        /// <summary>
        /// 获取最早的订单创建时间，如果没有则返回三天前的时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetMinCreateTime()
        {
            // Looks at the whole trade table, across all shops, for the earliest CreatedTime.
            object obj = DBHelperFactory.DbHelper.ExecuteScalar(@"SELECT MIN(CreatedTime) FROM `Trade`;", CommandType.Text);
            // MIN over an empty table yields SQL NULL, which arrives as DBNull and falls through
            // to the fallback below.
            if (!(obj is DBNull))
            {
                return Convert.ToDateTime(obj);
            }
            // With no trades at all, the result is three days before the current local time,
            // computed at the moment of the call, so repeated calls on an empty table return later
            // values each time.
            return DateTime.Now.AddDays(-3);
        }

        #region Query from DataRow

        private Trade ConvertDataRowToEntity(DataRow row)
        {
            // The enum properties are set by direct casts such as (RefundType)row[...], which
            // unbox the stored object; the boxed value must already be of the enum's underlying
            // type, or the cast throws InvalidCastException instead of converting.
            // UrgentDeliveryTime is the one field that tolerates a missing column: it becomes null
            // when the table lacks UrgentDeliveryTime or holds DBNull there.
            var trade = new Trade
             {
                TradeId = Convert.ToInt64(row["TradeId"]),
                ShopId = Convert.ToInt32(row["ShopId"]),
                TradeNo = row["TradeNo"].ToString(),
                PayTime = Convert.ToDateTime(row["PayTime"] ?? "1900-01-01"),
                ComplateTime = Convert.ToDateTime(row["ComplateTime"] ?? "1900-01-01"),
                CreatedTime = Convert.ToDateTime(row["CreatedTime"] ?? "1900-01-01"),
                BuyerIdent = row["BuyerIdent"].ToString(),
                BuyerName = row["BuyerName"].ToString(),
                BuyerRemark = row["BuyerRemark"].ToString(),
                ReceiverAddress = row["ReceiverAddress"].ToString(),
                ReceiverMobile = row["ReceiverMobile"].ToString(),
                ReceiverName = row["ReceiverName"].ToString(),
                ReceiverPhone = row["ReceiverPhone"].ToString(),
                ReceiverZip = row["ReceiverZip"].ToString(),
                Title = row["Title"].ToString(),
                PayFeeTotal = Convert.ToDouble(row["PayFeeTotal"]),
                DiscountFee = Convert.ToDouble(row["DiscountFee"]),
                GoodsMoney = Convert.ToDouble(row["GoodsMoney"]),
                GoodsAmount = Convert.ToInt32(row["GoodsAmount"]),
                ConsignTime = Convert.ToDateTime(row["ConsignTime"] ?? "1900-01-01"),
                LastUpdateTime = Convert.ToDateTime(row["LastUpdateTime"] ?? "1900-01-01"),
                State = row["State"].ToString(),
                TradeType = row["TradeType"].ToString(),
                OrderNumbers = Convert.ToInt32(row["OrderNumbers"]),
                TradeMemo = row["TradeMemo"].ToString(),
                DlyBillNo = MySqlDVHelper.GetString(row, "DlyBillNo"),
                TotalPostFee = Convert.ToDouble(row["TotalPostFee"]),
                PostFee = Convert.ToDouble(row["PostFee"]),
                TransportType = row["TransportType"].ToString(),
                Logistics = row["Logistics"].ToString(),
                Memo1 = row["Memo1"].ToString(),
                Memo2 = row["Memo2"].ToString(),
                SellerRemark = row["SellerRemark"].ToString(),
                ExpressMemo = MySqlDVHelper.GetString(row, "ExpressMemo"),
                IsUrgentDelivery = MySqlDVHelper.GetBoolean(row,"IsUrgentDelivery"),
                UrgentDeliveryReason = MySqlDVHelper.GetString(row, "UrgentDeliveryReason"),
                UrgentDeliveryRequestId = MySqlDVHelper.GetString(row, "UrgentDeliveryRequestId"),
                UrgentDeliveryTime = row.Table.Columns.Contains("UrgentDeliveryTime") && row["UrgentDeliveryTime"] != DBNull.Value ? Convert.ToDateTime(row["UrgentDeliveryTime"]) : (DateTime?)null,
                BuyerRecvRefund = Convert.ToDouble(row["BuyerRecvRefund"]),
                SellerRecvRefund = Convert.ToDouble(row["SellerRecvRefund"]),
                TotalCash = Convert.ToDouble(row["TotalCash"]),
                PayFeePoint = Convert.ToDouble(row["PayFeePoint"]),
                ReceiverCity = row["ReceiverCity"].ToString(),
                ReceiverDistrict = row["ReceiverDistrict"].ToString(),
                ReceiverState = row["ReceiverState"].ToString(),
                PrintNo=row["PrintNo"].ToString(),
                RefundStatus = (RefundType)row["RefundStatus"],
                DlyBillStatus = (StatusEnum)row["DlyBillStatus"],
                ShipBillStatus = (StatusEnum)row["ShipBillStatus"],
                ShipStatus = (ShipStatusEnum)row["ShipStatus"],
                IsError = MySqlDVHelper.GetBoolean(row, "IsError"),
                ErrorMessage = MySqlDVHelper.GetString(row, "ErrorMessage"),
                StateDesc = MySqlDVHelper.GetString(row, "StateDesc"),
                TradeTypeDesc = MySqlDVHelper.GetString(row, "TradeTypeDesc"),
                GoodsSellCode = MySqlDVHelper.GetString(row, "GoodsSellCode"),
                GoodsAttr = MySqlDVHelper.GetString(row, "GoodsAttr"),
                ShopType = (ShopType)row["ShopType"],
                IsDelete = MySqlDVHelper.GetBoolean(row, "IsDelete"),
                 TradeStatus = (TradeStatus)row["TradeStatus"],
                 CpCode=MySqlDVHelper.GetString(row,"CpCode"),
                 RouteCode = MySqlDVHelper.GetString(row, "RouteCode"),
                 ShippingBranchName = MySqlDVHelper.GetString(row, "ShippingBranchName"),
                 MailnoPosition = MySqlDVHelper.GetString(row, "MailnoPosition"),
                 PackageCenterCode = MySqlDVHelper.GetString(row, "PackageCenterCode"),
                 PackageCenterName = MySqlDVHelper.GetString(row, "PackageCenterName"),
                 CodeValue = MySqlDVHelper.GetString(row, "CodeValue"),
                 CodeTitle = MySqlDVHelper.GetString(row, "CodeTitle"),
                 SVC_COD = MySqlDVHelper.GetString(row, "SVC_COD"),
                 TemplateName=MySqlDVHelper.GetString(row,"TemplateName"),
                 InvoiceTemplateName = MySqlDVHelper.GetString(row, "InvoiceTemplateName"),
                 WuliuId = MySqlDVHelper.GetString(row, "WuliuId"),
                 SVCPROMISEDELIVERY=MySqlDVHelper.GetString(row,"SVCPROMISEDELIVERY"),
                 BaseState = (BaseState)row["BaseState"],
                   InvoiceContent = MySqlDVHelper.GetString(row,"InvoiceContent"),
                 InvoiceCode = MySqlDVHelper.GetString(row, "InvoiceCode"),
                 InvoiceTitle = MySqlDVHelper.GetString(row, "InvoiceTitle"),
                 Flag=MySqlDVHelper.GetInt(row,"Flag"),
                  OrderSource=MySqlDVHelper.GetString(row,"OrderSource"),
                  TradeLabel=MySqlDVHelper.GetString(row,"TradeLabel"),
                  ProvinceId=MySqlDVHelper.GetInt64(row, "ProvinceId"),
                  CityId=MySqlDVHelper.GetInt64(row,"CityId"),
                  CountyId = MySqlDVHelper.GetInt64(row, "CountyId"),
                ThreePlTiming=MySqlDVHelper.GetBoolean(row,"ThreePlTiming"),
                SendState = MySqlDVHelper.GetString(row, "SendState"),
                SendCity = MySqlDVHelper.GetString(row, "SendCity"),
                SendDistrict = MySqlDVHelper.GetString(row, "SendDistrict"),
                SendAddress = MySqlDVHelper.GetString(row, "SendAddress"),
                SendMobile = MySqlDVHelper.GetString(row, "SendMobile"),
                SendName = MySqlDVHelper.GetString(row, "SendName"),
                IsDemo = MySqlDVHelper.GetBoolean(row, "IsDemo"),
            };


            // TB trades get their TradeDetail by a separate query per row, so loading n TB trades
            // runs n extra reads, and TradeDetail is null when no detail row exists. Unlike
            // ConvertReaderToEntity, this path does not pass CUSTOMER trades through
            // ConfusionHelper.UnConfusion, so trades from GetTrades keep ReceiverName,
            // ReceiverAddress and BuyerName as stored.
            if (trade.ShopType == ShopType.TB)
            {
                trade.TradeDetail = GetTradeDetail(trade.TradeId);
            }
            return trade;
        }

        /// <summary>
        /// Same column mapping as ConvertDataRowToEntity but reading the current row of an open
        /// reader, so the caller must have called Read and got true first; both GetTrade overloads
        /// use it. The UrgentDeliveryTime column must be in the result because there is no column
        /// check here, though a DBNull value still becomes null.
        /// </summary>
        private Trade ConvertReaderToEntity(DbDataReader reader)
        {
            // Properties are assigned by name, so the slightly different order from the DataRow
            // mapping has no effect; a new trade column has to be added to both mappings and to
            // Add and Save to round-trip.
            var trade = new Trade
            {
                TradeId = Convert.ToInt64(reader["TradeId"]),
                ShopId = Convert.ToInt32(reader["ShopId"]),
                TradeNo = reader["TradeNo"].ToString(),
                PayTime = Convert.ToDateTime(reader["PayTime"] ?? "1900-01-01"),
                ComplateTime = Convert.ToDateTime(reader["ComplateTime"] ?? "1900-01-01"),
                CreatedTime = Convert.ToDateTime(reader["CreatedTime"] ?? "1900-01-01"),
                BuyerIdent = reader["BuyerIdent"].ToString(),
                BuyerName = reader["BuyerName"].ToString(),
                BuyerRemark = reader["BuyerRemark"].ToString(),
                ReceiverAddress = reader["ReceiverAddress"].ToString(),
                ReceiverMobile = reader["ReceiverMobile"].ToString(),
                ReceiverName = reader["ReceiverName"].ToString(),
                ReceiverPhone = reader["ReceiverPhone"].ToString(),
                ReceiverZip = reader["ReceiverZip"].ToString(),
                Title = reader["Title"].ToString(),
                PayFeeTotal = Convert.ToDouble(reader["PayFeeTotal"]),
                DiscountFee = Convert.ToDouble(reader["DiscountFee"]),
                GoodsMoney = Convert.ToDouble(reader["GoodsMoney"]),
                GoodsAmount = Convert.ToInt32(reader["GoodsAmount"]),
                ConsignTime = Convert.ToDateTime(reader["ConsignTime"] ?? "1900-01-01"),
                LastUpdateTime = Convert.ToDateTime(reader["LastUpdateTime"] ?? "1900-01-01"),
                State = reader["State"].ToString(),
                TradeType = reader["TradeType"].ToString(),
                OrderNumbers = Convert.ToInt32(reader["OrderNumbers"]),
                TradeMemo = reader["TradeMemo"].ToString(),
                DlyBillNo = MySqlDVHelper.GetString(reader, "DlyBillNo"),
                TotalPostFee = Convert.ToDouble(reader["TotalPostFee"]),
                PostFee = Convert.ToDouble(reader["PostFee"]),
                TransportType = reader["TransportType"].ToString(),
                Logistics = reader["Logistics"].ToString(),
                Memo1 = reader["Memo1"].ToString(),
                Memo2 = reader["Memo2"].ToString(),
                SellerRemark = reader["SellerRemark"].ToString(),
                ExpressMemo = MySqlDVHelper.GetString(reader, "ExpressMemo"),
                IsUrgentDelivery = MySqlDVHelper.GetBoolean(reader, "IsUrgentDelivery"),
                UrgentDeliveryReason = MySqlDVHelper.GetString(reader, "UrgentDeliveryReason"),
                UrgentDeliveryRequestId = MySqlDVHelper.GetString(reader, "UrgentDeliveryRequestId"),
                UrgentDeliveryTime = reader["UrgentDeliveryTime"] != DBNull.Value ? Convert.ToDateTime(reader["UrgentDeliveryTime"]) : (DateTime?)null,
                BuyerRecvRefund = Convert.ToDouble(reader["BuyerRecvRefund"]),
                SellerRecvRefund = Convert.ToDouble(reader["SellerRecvRefund"]),
                TotalCash = Convert.ToDouble(reader["TotalCash"]),
                PayFeePoint = Convert.ToDouble(reader["PayFeePoint"]),
                ReceiverCity = reader["ReceiverCity"].ToString(),
                ReceiverDistrict = reader["ReceiverDistrict"].ToString(),
                ReceiverState = reader["ReceiverState"].ToString(),
                PrintNo=reader["PrintNo"].ToString(),
                RefundStatus = (RefundType)reader["RefundStatus"],
                DlyBillStatus = (StatusEnum)reader["DlyBillStatus"],
                ShipBillStatus = (StatusEnum)reader["ShipBillStatus"],
                ShipStatus = (ShipStatusEnum)reader["ShipStatus"],
                IsError = MySqlDVHelper.GetBoolean(reader, "IsError"),
                ErrorMessage = MySqlDVHelper.GetString(reader, "ErrorMessage"),
                StateDesc = MySqlDVHelper.GetString(reader, "StateDesc"),
                TradeTypeDesc = MySqlDVHelper.GetString(reader, "TradeTypeDesc"),
                GoodsSellCode = MySqlDVHelper.GetString(reader, "GoodsSellCode"),
                GoodsAttr = MySqlDVHelper.GetString(reader, "GoodsAttr"),
                ShopType = (ShopType)reader["ShopType"],
                IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete"),
                TradeStatus = (TradeStatus)reader["TradeStatus"],
                CpCode = MySqlDVHelper.GetString(reader, "CpCode"),
                RouteCode = MySqlDVHelper.GetString(reader, "RouteCode"),
                ShippingBranchName = MySqlDVHelper.GetString(reader, "ShippingBranchName"),
                MailnoPosition = MySqlDVHelper.GetString(reader, "MailnoPosition"),
                PackageCenterCode = MySqlDVHelper.GetString(reader, "PackageCenterCode"),
                PackageCenterName = MySqlDVHelper.GetString(reader, "PackageCenterName"),
                CodeValue = MySqlDVHelper.GetString(reader, "CodeValue"),
                CodeTitle = MySqlDVHelper.GetString(reader, "CodeTitle"),
                SVC_COD = MySqlDVHelper.GetString(reader, "SVC_COD"),
                TemplateName = MySqlDVHelper.GetString(reader, "TemplateName"),
                InvoiceTemplateName = MySqlDVHelper.GetString(reader, "InvoiceTemplateName"),
                WuliuId = MySqlDVHelper.GetString(reader, "WuliuId"),
                SVCPROMISEDELIVERY = MySqlDVHelper.GetString(reader, "SVCPROMISEDELIVERY"),
                  BaseState = (BaseState)reader["BaseState"],
                  InvoiceContent = MySqlDVHelper.GetString(reader, "InvoiceContent"),
                  InvoiceCode = MySqlDVHelper.GetString(reader, "InvoiceCode"),
                  InvoiceTitle = MySqlDVHelper.GetString(reader, "InvoiceTitle"),
                  Flag = MySqlDVHelper.GetInt(reader, "Flag"),
                  OrderSource=MySqlDVHelper.GetString(reader, "OrderSource"),
                  TradeLabel=MySqlDVHelper.GetString(reader,"TradeLabel"),
                  ProvinceId = MySqlDVHelper.GetInt64(reader, "ProvinceId"),
                  CityId = MySqlDVHelper.GetInt64(reader, "CityId"),
                  CountyId = MySqlDVHelper.GetInt64(reader, "CountyId"),
                  ThreePlTiming=MySqlDVHelper.GetBoolean(reader,"ThreePlTiming"),
                  SendState = MySqlDVHelper.GetString(reader, "SendState"),
                  SendCity = MySqlDVHelper.GetString(reader, "SendCity"),
                  SendDistrict = MySqlDVHelper.GetString(reader, "SendDistrict"),
                  SendAddress = MySqlDVHelper.GetString(reader, "SendAddress"),
                  SendName = MySqlDVHelper.GetString(reader, "SendName"),
                  SendMobile = MySqlDVHelper.GetString(reader, "SendMobile"),
                  IsDemo = MySqlDVHelper.GetBoolean(reader, "IsDemo"),
            };

            // 淘宝网订单需要查询收货人 地址 详情等信息
            if (trade.ShopType == ShopType.TB)
            {
                // GetTradeDetail runs while the caller's reader is still open, issuing its own
                // query before that reader is closed.
                trade.TradeDetail = GetTradeDetail(trade.TradeId);
            }
            // 如果是线下订单,处理收件人,收件地址 收件人
            if (trade.ShopType == ShopType.CUSTOMER)
            {
                // Only these three fields go through ConfusionHelper.UnConfusion; phone, mobile,
                // zip and any TradeDetail are left as read, and a trade can't take both branches
                // since ShopType holds one value.
                trade.ReceiverName = ConfusionHelper.UnConfusion(trade.ReceiverName);
                trade.ReceiverAddress = ConfusionHelper.UnConfusion(trade.ReceiverAddress);
                trade.BuyerName = ConfusionHelper.UnConfusion(trade.BuyerName);
            }
            return trade;
        }
        #endregion

        #region ITradeRepository 成员

        /// <summary>
        /// 根据订单Id删除
        /// </summary>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        public bool RemoveTrade(long tradeId)
        {
            // Deletes the trade row first, with its id formatted into the text. Dependent rows are
            // removed only if this delete reports success, and their results are ignored, so the
            // returned value reflects the trade row alone.
            string sql = string.Format(" DELETE from `trade` where `TradeId` = ({0})", tradeId);
            var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
            if (flag)
            {
                // Removes the trade's order rows, matched by TradeId.
                var sql2 = string.Format(" DELETE from `order` where `TradeId` = ({0})", tradeId);
                DBHelperFactory.DbHelper.ExecuteNonQuery(sql2, CommandType.Text);
            }
            // tradeattr rows are matched on their TradeNo column against this trade id, through
            // DeleteTradeAttrs(long).
            if (flag)
            {//扩展属性删除
             // CNService扩展
              DeleteTradeAttrs(tradeId);
            }
            // guoguodetail rows are not touched by this method, so DeleteGuoGuoDetail has to be
            // called separately when that row should go too.
            if (flag)
            {
                //删除地址详细
                DeleteTradeDetail(tradeId);
            }
            return flag;
        }

        /// <summary>
        /// 根据订单批量删除
        /// </summary>
        /// <param name="tradeIds"></param>
        /// <returns></returns>
        public bool RemoveTrades(string tradeIds)
        {
            // Batch form of RemoveTrade for a comma-separated id list. Example: "7,8" deletes from
            // trade where TradeId in (@TradeId0,@TradeId1), then, only if that reports success,
            // the order and tradeattr rows for the same ids. Unlike RemoveTrade, no TradeDetail or
            // guoguodetail rows are deleted here.
            var parameters = new List<MySqlParameter>();
            string sql = string.Format(" DELETE from `trade` where `TradeId` in ({0})", BuildIdParameters(tradeIds, "TradeId", parameters));
            var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters.ToArray());
            if (flag)
            {
                // The ids are parsed again into a fresh list so the order delete gets its own
                // parameter objects; the names come out the same (@TradeId0, @TradeId1, ...)
                // because the new list starts empty.
                var parameters2 = new List<MySqlParameter>();
                var sql2 = string.Format(" DELETE from `order` where `TradeId` in ({0})", BuildIdParameters(tradeIds, "TradeId", parameters2));
                DBHelperFactory.DbHelper.ExecuteNonQuery(sql2, CommandType.Text, parameters2.ToArray());
            }
            // DeleteTradeAttrs(string) parses the id list a third time and matches
            // tradeattr.TradeNo against these trade ids.
            if (flag)
            {//扩展属性删除
             // CNService扩展
              DeleteTradeAttrs(tradeIds);
            }
            return flag;
        }

        /// <summary>
        /// 更新订单可用状态
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="isDelete">是否可用</param>
        /// <returns></returns>
        public bool UpdateTradeEnable(string tradeId, bool isDelete)
        {
            // Sets IsDelete to 1 or 0 on every trade in the comma-separated list, so the tradeId
            // argument may hold several ids. GetTrades(int) skips rows marked 1 here.
            var parameters = new List<MySqlParameter>();
            string sql = string.Format(" update `trade` set `IsDelete`={1} where `TradeId` in ({0})", BuildIdParameters(tradeId, "TradeId", parameters), isDelete ? 1 : 0);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// 根据条件查询订单号列表
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<string> GetTradesForFilter(string filter)
        {
            // Returns just the TradeNo of every trade matched by a caller-written condition
            // inserted verbatim. The keyword where is added only when the filter does not already
            // contain the lowercase text "where" anywhere, and the test is case-sensitive.
            // Example: "ShopId=3 and IsDelete=0" becomes select TradeNo from trade where ShopId=3
            // and IsDelete=0, while "where ShopId=3" is used as is. A null filter throws
            // NullReferenceException at Contains.
            string sql = string.Format(" select TradeNo from trade {0} {1}", (filter.Contains("where") ? "" : "where"), filter);
            using (var dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(sql, CommandType.Text))
            {
                var tradeNos = new List<string>();
                // No matching rows gives a new empty list, never null.
                if (dt.Rows.Count <= 0)
                {
                    return tradeNos;
                }

                tradeNos.AddRange(dt.Rows.Cast<DataRow>().Select(row => row["TradeNo"].ToString()));
                return tradeNos;
            }
        }

        /// <summary>
        /// Finds a trade by number alone, ignoring the shop; with limit 1 and no ordering, if
        /// several shops share the number whichever row MySQL returns first is used. Returns null
        /// when nothing matches.
        /// </summary>
        public Trade GetTrade(string tradeNo)
        {
            MySqlParameter[] parameters = 
            { 
                new MySqlParameter("@TradeNo",  MySqlDbType.VarChar,150){Value=tradeNo}
            };
            // select * lets the mapping read columns by name, so table column order doesn't
            // matter, but every column ConvertReaderToEntity names must exist in the table.
            var read = DBHelperFactory.DbHelper.ExcuteReader(" select * from trade where  tradeNo=@TradeNo limit 1",
                                                             CommandType.Text, parameters);
            Trade model = null;
            // Read returning false leaves model null; the reader is closed on both the found and
            // not-found paths before returning.
            if (read.Read())
            {
                model = ConvertReaderToEntity(read);
            }
            read.Close();
            return model;

        }

        /// <summary>
        /// 根据店铺编码，订单编号 查询订单
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="tradeNo"></param>
        /// <returns> </returns>
        public Trade GetTrade(int shopId, string tradeNo)
        {
            // Looks up a trade by shop and number together, the same key Save uses to locate rows.
            // The query has no limit, but only the first row is read and converted.
            MySqlParameter[] parameters = 
            { 
                new MySqlParameter("@TradeNo",  MySqlDbType.VarChar,150){Value=tradeNo},
                new MySqlParameter("@ShopId",  MySqlDbType.Int32){Value=shopId}
            };
            var read = DBHelperFactory.DbHelper.ExcuteReader(" select * from trade where  shopId=@ShopId and tradeNo=@TradeNo  ",
                                                             CommandType.Text, parameters);
            Trade model = null;
            if (read.Read())
            {
                model = ConvertReaderToEntity(read);
            }
            read.Close();
            return model;
        }

        /// <summary>
        /// 根据条件获取订单集合
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Trade> GetTrades(string filter)
        {
            // Same filter rule as GetTradesForFilter: where is prefixed only if the filter lacks
            // the lowercase word, and the condition is used verbatim.
            string sql = string.Format(" select * from trade {0} {1}", (filter.Contains("where") ? "" : "where"), filter);
            using (var dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(sql, CommandType.Text))
            {
                var trades = new List<Trade>();
                if (dt.Rows.Count <= 0)
                {
                    return trades;
                }

                // Every matched row is fully mapped, including one TradeDetail query per TB trade,
                // so a broad filter multiplies database reads.
                trades.AddRange(dt.Rows.Cast<DataRow>().Select(row => ConvertDataRowToEntity(row)));
                return trades;
            }
        }

        /// <summary>
        /// 根据条件求订单总价
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public double GetTradesForPrice(string filter)
        {
            // Totals SellerRecvRefund over the trades matched by the filter, with the same
            // where-prefix rule as GetTrades. SUM over no matching rows returns SQL NULL, which
            // becomes 0.0 here; otherwise the sum is converted to double.
            string sql = string.Format(" select sum(SellerRecvRefund) from trade {0} {1}", (filter.Contains("where") ? "" : "where"), filter);
            return DBHelperFactory.DbHelper.ExecuteScalar(sql, CommandType.Text) != DBNull.Value ? Convert.ToDouble(DBHelperFactory.DbHelper.ExecuteScalar(sql, CommandType.Text)) : 0.0;
        }

        /// <summary>
        /// 根据条件查询订单数
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetTradeCount(string filter)
        {
            // Same where-prefix rule; count(0) counts rows like count(*), so an empty match gives
            // 0 rather than NULL.
            string sql = string.Format(" select  count(0) from trade {0} {1}", (filter.Contains("where") ? "" : "where"), filter);
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, CommandType.Text));
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public List<Trade> GetTrades(int shopId)
        {
            // Returns the trades of one shop whose IsDelete is 0; rows marked by UpdateTradeEnable
            // with true are excluded.
            List<Trade> trades = new List<Trade>();
            // Built without an explicit MySqlDbType, so the parameter's type is taken from the
            // boxed int value.
            MySqlParameter parameter = (new MySqlParameter("@ShopId", shopId));
            DataTable dt =
                DBHelperFactory.DbHelper.ExcuteGetDateDataTable(" select * from trade where  shopId=@ShopId and isDelete=0",
                                                                CommandType.Text, parameter);
            if (dt.Rows.Count <= 0)
            {
                return trades;
            }

            trades.AddRange(dt.Rows.Cast<DataRow>().Select(row => ConvertDataRowToEntity(row)));
            return trades;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="entity">订单model</param>
        /// <returns></returns>
        public bool Save(Trade entity)
        {
            // Overwrites almost every column of an existing trade from the entity. The row is
            // located by ShopId and TradeNo, not by TradeId, and because TradeNo is both set and
            // matched, Save cannot change a trade's number; an entity whose shop or number differs
            // from the stored row updates nothing. Rows are created only by Add.
            MySqlParameter[] parameters =
           {
                new MySqlParameter("@TradeNo",  MySqlDbType.VarChar,150){Value=entity.TradeNo},
                new MySqlParameter("@PayTime",  MySqlDbType.DateTime){Value=entity.PayTime},
                new MySqlParameter("@ComplateTime",  MySqlDbType.DateTime){Value=entity.ComplateTime},
                new MySqlParameter("@CreatedTime",MySqlDbType.DateTime){Value=entity.CreatedTime},
                new MySqlParameter("@BuyerIdent",MySqlDbType.VarChar,50){Value=entity.BuyerIdent},
                new MySqlParameter("@BuyerName", MySqlDbType.VarChar, 50) { Value = entity.BuyerName ?? "" },
                new MySqlParameter("@BuyerRemark", MySqlDbType.VarChar, 1000) { Value = entity.BuyerRemark ?? "" },
                new MySqlParameter("@ReceiverAddress",MySqlDbType.VarChar,500){Value=entity.ReceiverAddress},
                new MySqlParameter("@ReceiverMobile",MySqlDbType.VarChar,80){Value=entity.ReceiverMobile??""},
                new MySqlParameter("@ReceiverName", MySqlDbType.VarChar, 50) { Value = entity.ReceiverName??"" },
                new MySqlParameter("@ReceiverPhone",  MySqlDbType.VarChar,50){Value=entity.ReceiverPhone??""},
                new MySqlParameter("@ReceiverZip",  MySqlDbType.VarChar,50){Value=entity.ReceiverZip??""},
                new MySqlParameter("@Title", MySqlDbType.VarChar, 255){Value=entity.Title??""},
                new MySqlParameter("@PayFeeTotal",  MySqlDbType.Float){Value=entity.PayFeeTotal},
                new MySqlParameter("@DiscountFee",   MySqlDbType.Float){Value=entity.DiscountFee},
                new MySqlParameter("@GoodsMoney", MySqlDbType.Float){Value=entity.GoodsMoney},
                new MySqlParameter("@GoodsAmount", MySqlDbType.Int32){Value=entity.GoodsAmount},
                new MySqlParameter("@ConsignTime",  MySqlDbType.DateTime){Value=entity.ConsignTime},
                new MySqlParameter("@LastUpdateTime",  MySqlDbType.DateTime){Value=entity.LastUpdateTime},
                new MySqlParameter("@State",MySqlDbType.VarChar,100){Value=entity.State??""},
                new MySqlParameter("@TradeType",  MySqlDbType.VarChar,50){Value=entity.TradeType??""},
                new MySqlParameter("@OrderNumbers",MySqlDbType.Int32){Value=entity.OrderNumbers},
                new MySqlParameter("@TradeMemo", MySqlDbType.VarChar,255){Value=entity.TradeMemo??""},
                new MySqlParameter("@DlyBillNo", MySqlDbType.VarChar,255){Value=entity.DlyBillNo},
                new MySqlParameter("@TotalPostFee",  MySqlDbType.Float){Value=entity.TotalPostFee},
                new MySqlParameter("@PostFee",  MySqlDbType.Float){Value=entity.PostFee},
                new MySqlParameter("@TransportType",  MySqlDbType.VarChar,100){Value=entity.TransportType},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value=entity.Logistics??""},
                new MySqlParameter("@Memo1", MySqlDbType.VarChar,255){Value=entity.Memo1??""},
                new MySqlParameter("@Memo2", MySqlDbType.VarChar,255){Value=entity.Memo2??""},
                new MySqlParameter("@SellerRemark",  MySqlDbType.VarChar,1000){Value=entity.SellerRemark},
                new MySqlParameter("@ExpressMemo", MySqlDbType.VarChar,255){Value=entity.ExpressMemo??""},
                new MySqlParameter("@BuyerRecvRefund", MySqlDbType.Float){Value=entity.BuyerRecvRefund},
                new MySqlParameter("@SellerRecvRefund", MySqlDbType.Float){Value=entity.SellerRecvRefund},
                new MySqlParameter("@TotalCash",  MySqlDbType.Float){Value=entity.TotalCash},
                new MySqlParameter("@PayFeePoint",  MySqlDbType.Float){Value=entity.PayFeePoint},
                new MySqlParameter("@ReceiverCity",  MySqlDbType.VarChar,50){Value=entity.ReceiverCity??""},
                new MySqlParameter("@ReceiverDistrict",   MySqlDbType.VarChar,50){Value=entity.ReceiverDistrict??""},
                new MySqlParameter("@ReceiverState", MySqlDbType.VarChar,50){Value=entity.ReceiverState??""},
                new MySqlParameter("@PrintNo", MySqlDbType.VarChar,20){Value=entity.PrintNo},
                new MySqlParameter("@RefundStatus", MySqlDbType.Int32){Value=entity.RefundStatus},
                new MySqlParameter("@DlyBillStatus", MySqlDbType.Int32){Value=(int)entity.DlyBillStatus},
                new MySqlParameter("@ShipBillStatus", MySqlDbType.Int32){Value=(int)entity.ShipBillStatus},
                new MySqlParameter("@IsError", MySqlDbType.Bit){Value=entity.IsError},
                new MySqlParameter("@ErrorMessage",  MySqlDbType.VarChar,200){Value=entity.ErrorMessage??""},
                new MySqlParameter("@StateDesc",  MySqlDbType.VarChar,200){Value=entity.StateDesc??""},
                new MySqlParameter("@ShipStatus", MySqlDbType.Int32){Value=(int)entity.ShipStatus},
                new MySqlParameter("@TradeTypeDesc", MySqlDbType.VarChar,100){Value=entity.TradeTypeDesc??""},
                new MySqlParameter("@GoodsAttr",  MySqlDbType.VarChar,300){Value=entity.GoodsAttr??""},
                new MySqlParameter("@GoodsSellCode",  MySqlDbType.VarChar,200){Value=entity.GoodsSellCode??""},
                new MySqlParameter("@ShopType",  MySqlDbType.Int32){Value=(int)entity.ShopType},
                new MySqlParameter("@IsDelete", MySqlDbType.Bit){Value=entity.IsDelete},
                 new MySqlParameter("@TradeStatus", MySqlDbType.Int32){Value=entity.TradeStatus},
                  new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=entity.CpCode??""},
                  new MySqlParameter("@RouteCode",  MySqlDbType.VarChar,50){Value=entity.RouteCode??""},
                  new MySqlParameter("@ShippingBranchName",  MySqlDbType.VarChar,50){Value=entity.ShippingBranchName??""},
                  new MySqlParameter("@MailnoPosition",  MySqlDbType.VarChar,50){Value=entity.MailnoPosition??""},
                  new MySqlParameter("@PackageCenterCode",  MySqlDbType.VarChar,50){Value=entity.PackageCenterCode??""},
                  new MySqlParameter("@PackageCenterName",  MySqlDbType.VarChar,50){Value=entity.PackageCenterName??""},
                  new MySqlParameter("@CodeValue",  MySqlDbType.VarChar,50){Value=entity.CodeValue??""},
                  new MySqlParameter("@CodeTitle",  MySqlDbType.VarChar,50){Value=entity.CodeTitle??""},
                  new MySqlParameter("@SVC_COD",  MySqlDbType.VarChar,50){Value=entity.SVC_COD??""},
                  new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,100){Value=entity.TemplateName??""},
                   new MySqlParameter("@InvoiceTemplateName",  MySqlDbType.VarChar,100){Value=entity.InvoiceTemplateName??""},
                  new MySqlParameter("@WuliuId",  MySqlDbType.VarChar,50){Value=entity.WuliuId??""},
                  new MySqlParameter("@SVCPROMISEDELIVERY",  MySqlDbType.VarChar,100){Value=entity.SVCPROMISEDELIVERY??""},
                      
                  new MySqlParameter("@InvoiceContent",  MySqlDbType.VarChar,300){Value=entity.InvoiceContent??""},  
                    new MySqlParameter("@InvoiceCode",  MySqlDbType.VarChar,200){Value=entity.InvoiceCode??""},
                    new MySqlParameter("@InvoiceTitle",  MySqlDbType.VarChar,255){Value=entity.InvoiceTitle??""},
                  new MySqlParameter("@Flag", MySqlDbType.Int32){Value=entity.Flag},
                   new MySqlParameter("@OrderSource", MySqlDbType.VarChar,50){Value=entity.OrderSource??""},
                   new MySqlParameter("@TradeLabel", MySqlDbType.VarChar, 100) { Value = entity.TradeLabel ?? "" },
                   new MySqlParameter("@ProvinceId", MySqlDbType.Int64) { Value = entity.ProvinceId },
                   new MySqlParameter("@CityId", MySqlDbType.Int64) { Value = entity.CityId },
                   new MySqlParameter("@CountyId", MySqlDbType.Int64) { Value = entity.CountyId },
                    new MySqlParameter("@ThreePlTiming", MySqlDbType.Bit) { Value = entity.ThreePlTiming },
                   new MySqlParameter("@BaseState", MySqlDbType.Int32) { Value = entity.BaseState },
                   new MySqlParameter("@IsUrgentDelivery", MySqlDbType.Bit) { Value = entity.IsUrgentDelivery },
                   new MySqlParameter("@UrgentDeliveryReason", MySqlDbType.VarChar, 500) { Value = entity.UrgentDeliveryReason ?? "" },
                   new MySqlParameter("@UrgentDeliveryRequestId",MySqlDbType.VarChar,128){Value=entity.UrgentDeliveryRequestId??""},
                   new MySqlParameter("@UrgentDeliveryTime",MySqlDbType.DateTime){Value=entity.UrgentDeliveryTime??(object)DBNull.Value},
                     new MySqlParameter("@SendState", MySqlDbType.VarChar, 50) { Value = entity.SendState ?? "" },
                   new MySqlParameter("@SendCity", MySqlDbType.VarChar, 50) { Value = entity.SendCity ?? "" },
                   new MySqlParameter("@SendDistrict", MySqlDbType.VarChar, 50) { Value = entity.SendDistrict ?? "" },
                   new MySqlParameter("@SendAddress", MySqlDbType.VarChar, 500) { Value = entity.SendAddress ?? "" },
                   new MySqlParameter("@SendMobile", MySqlDbType.VarChar, 50) { Value = entity.SendMobile ?? "" },
                   new MySqlParameter("@SendName", MySqlDbType.VarChar, 500) { Value = entity.SendName ?? "" },
                   new MySqlParameter("@IsDemo", MySqlDbType.Bit) { Value = entity.IsDemo },
                new MySqlParameter("@ShopId", MySqlDbType.Int32){Value=entity.ShopId},
                new MySqlParameter("@TradeId", MySqlDbType.Int64){Value=entity.TradeId}
            };
            // Strings coalesced with ?? "" are stored as empty strings rather than NULL;
            // UrgentDeliveryTime alone maps a missing value to DBNull.Value so the column can hold
            // SQL NULL, and the (object) cast is what lets both operands of ?? share a type. Each
            // column set here needs its named parameter in the array above.
            string sql = " update `trade` set `TradeNo`=@TradeNo,`PayTime`=@PayTime,`ComplateTime`=@ComplateTime,`CreatedTime`=@CreatedTime "
                         + ",`BuyerIdent`=@BuyerIdent,`BuyerName`=@BuyerName,`BuyerRemark`=@BuyerRemark,`ReceiverAddress`=@ReceiverAddress"
                         + ",`ReceiverMobile`=@ReceiverMobile,`ReceiverName`=@ReceiverName,`ReceiverPhone`=@ReceiverPhone,`ReceiverZip`=@ReceiverZip"
                         + ",`Title`=@Title,`PayFeeTotal`=@PayFeeTotal,`DiscountFee`=@DiscountFee,`GoodsMoney`=@GoodsMoney,`GoodsAmount`=@GoodsAmount"
                         + ", `ConsignTime`=@ConsignTime,`LastUpdateTime`=@LastUpdateTime,`State`=@State,`TradeType`=@TradeType"
                         + ",`OrderNumbers`=@OrderNumbers,`TradeMemo`=@TradeMemo,`DlyBillNo`=@DlyBillNo,`TotalPostFee`=@TotalPostFee"
                         + ",`PostFee`=@PostFee,`TransportType`=@TransportType,`Logistics`=@Logistics,`Memo1`=@Memo1"
                         + ",`Memo2`=@Memo2,`SellerRemark`=@SellerRemark,`ExpressMemo`=@ExpressMemo"
                         + ",`BuyerRecvRefund`=@BuyerRecvRefund,`SellerRecvRefund`=@SellerRecvRefund, `TotalCash`=@TotalCash"
                         + ",`PayFeePoint`=@PayFeePoint,`ReceiverCity`=@ReceiverCity,`ReceiverDistrict`=@ReceiverDistrict"
                         + ",`ReceiverState`=@ReceiverState,`PrintNo`=@PrintNo,`RefundStatus`=@RefundStatus,`DlyBillStatus`=@DlyBillStatus"
                         + ",`ShipBillStatus`=@ShipBillStatus,`IsError`=@IsError,`ErrorMessage`=@ErrorMessage"
                         + ",`StateDesc`=@StateDesc,`ShipStatus`=@ShipStatus,`TradeTypeDesc`=@TradeTypeDesc,`GoodsAttr`=@GoodsAttr"
                         + ",`GoodsSellCode`=@GoodsSellCode,`ShopType`=@ShopType,`IsDelete`=@IsDelete,`TradeStatus`=@TradeStatus"
                         + ",`CpCode`=@CpCode,`RouteCode`=@RouteCode,`ShippingBranchName`=@ShippingBranchName,`MailnoPosition`=@MailnoPosition"
                         + ",`PackageCenterCode`=@PackageCenterCode,`PackageCenterName`=@PackageCenterName"
                         + ",`CodeValue`=@CodeValue,`CodeTitle`=@CodeTitle,`SVC_COD`=@SVC_COD,`TemplateName`=@TemplateName,`InvoiceTemplateName`=@InvoiceTemplateName,`WuliuId`=@WuliuId"
                         + ",`SVCPROMISEDELIVERY`=@SVCPROMISEDELIVERY,InvoiceContent=@InvoiceContent,InvoiceCode=@InvoiceCode,InvoiceTitle=@InvoiceTitle,`Flag`=@Flag,`OrderSource`=@OrderSource,`TradeLabel`=@TradeLabel,`ProvinceId`=@ProvinceId,`CityId`=@CityId,`CountyId`=@CountyId,`ThreePlTiming`=@ThreePlTiming"
 + ",`SendState`=@SendState,`SendCity`=@SendCity,`SendDistrict`=@SendDistrict,`SendAddress`=@SendAddress"
 + ", `SendMobile`=@SendMobile,`SendName`=@SendName,`IsDemo`=@IsDemo"
 + ",`BaseState`=@BaseState,`IsUrgentDelivery`=@IsUrgentDelivery,`UrgentDeliveryReason`=@UrgentDeliveryReason"
 + ",`UrgentDeliveryRequestId`=@UrgentDeliveryRequestId,`UrgentDeliveryTime`=@UrgentDeliveryTime"
                         + " where `ShopId`=@ShopId and `TradeNo`=@TradeNo";

            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);

        }

        /// <summary>
        /// 联动修改订单
        /// </summary>
        /// <param name="trade">订单model</param>
        /// <returns></returns>
        public bool UpdateDeliveryTrade(Trade trade)
        {
            // Writes eleven columns in one statement keyed by TradeId: ShipStatus, State,
            // TradeStatus, WuliuId, StateDesc, ConsignTime, TemplateName, DlyBillNo, RefundStatus,
            // BaseState and IsDemo. Enum fields are cast to int and null strings are stored as
            // empty, so a partly filled Trade clears the strings it leaves null.
            MySqlParameter[] parameters =
                      {
                new MySqlParameter("@ShipStatus", MySqlDbType.Int32){Value=(int)trade.ShipStatus},
                  new MySqlParameter("@State",  MySqlDbType.VarChar,100){Value=trade.State??""},
                  new MySqlParameter("@TradeStatus", MySqlDbType.Int32){Value=(int)trade.TradeStatus},
                  new MySqlParameter("@WuliuId",  MySqlDbType.VarChar,50){Value=trade.WuliuId??""},
                  new MySqlParameter("@StateDesc",  MySqlDbType.VarChar,200){Value=trade.StateDesc??""}, 
                   new MySqlParameter("@ConsignTime",  MySqlDbType.DateTime){Value=trade.ConsignTime},
                    new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,100){Value=trade.TemplateName??""},
                    new MySqlParameter("@DlyBillNo",  MySqlDbType.VarChar,255){Value=trade.DlyBillNo??""},
                new MySqlParameter("@RefundStatus", MySqlDbType.Int32){Value=(int)trade.RefundStatus},
                new MySqlParameter("@BaseState", MySqlDbType.Int32){Value=(int)trade.BaseState},
                 new MySqlParameter("@IsDemo", MySqlDbType.Bit){Value=trade.IsDemo},
                 new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
            
            };
            string sql =
                " update `trade` set `ShipStatus`=@ShipStatus,`State`=@State,`TradeStatus`=@TradeStatus"
                + ",`WuliuId`=@WuliuId,`StateDesc`=@StateDesc,`ConsignTime`=@ConsignTime,`TemplateName`=@TemplateName" +
                ",`DlyBillNo`=@DlyBillNo" +
                ",`RefundStatus`=@RefundStatus,`BaseState`=@BaseState,`IsDemo`=@IsDemo " +
                " where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新发货打印状态
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdatePrintStatus(Trade trade)
        {
            // Sets DlyBillStatus and Flag of one trade by TradeId; Flag is written as given, so a
            // caller that wants to keep the stored Flag must load it onto the Trade first.
            MySqlParameter[] parameters =
                      {
                new MySqlParameter("@DlyBillStatus", MySqlDbType.Int32){Value=(int)trade.DlyBillStatus},
                 new MySqlParameter("@Flag", MySqlDbType.Int32){Value=trade.Flag},
                 new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
               };
            string sql =
                " update `trade` set `DlyBillStatus`=@DlyBillStatus,`Flag`=@Flag " +
                " where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }


        /// <summary>
        /// 更新订单普通发货单信息
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateTradeForOrdinary(Trade trade)
        {
            // Sets the bill number, print number, logistics name, template name, CpCode and
            // DlyBillStatus of one trade; null strings become empty strings and the status is
            // passed as its integer value.
            MySqlParameter[] parameters =
                      {
                new MySqlParameter("@DlyBillNo",  MySqlDbType.VarChar,255){Value=trade.DlyBillNo??""},
                new MySqlParameter("@PrintNo",  MySqlDbType.VarChar,255){Value=trade.PrintNo??""},
                new MySqlParameter("@Logistics",  MySqlDbType.VarChar,100){Value=trade.Logistics??""}, 
                 new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,100){Value=trade.TemplateName??""},
               new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=trade.CpCode??""},
                 new MySqlParameter("@DlyBillStatus",  MySqlDbType.VarChar,50){Value=(int)trade.DlyBillStatus},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
                      };
            string sql =
                " update `trade` set `DlyBillNo`=@DlyBillNo,`PrintNo`=@PrintNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName" +
                ",`CpCode`=@CpCode,`DlyBillStatus`=@DlyBillStatus " +
                " where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 预览面单修改
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateTradeForStatus(Trade trade)
        {
            // Writes the routing, package-center and code fields plus bill number, logistics, both
            // template names, CpCode, DlyBillStatus, SVCPROMISEDELIVERY, PrintNo and WuliuId for
            // one trade, keyed by TradeId. Every string is coalesced to empty, so calling it with
            // a partly filled Trade clears any of these fields left null.
            MySqlParameter[] parameters =
                      {
              new MySqlParameter("@RouteCode", MySqlDbType.VarChar,50){Value=trade.RouteCode??""},
                new MySqlParameter("@ShippingBranchName", MySqlDbType.VarChar,50){Value=trade.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition", MySqlDbType.VarChar,50){Value=trade.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode", MySqlDbType.VarChar,50){Value=trade.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName", MySqlDbType.VarChar,50){Value=trade.PackageCenterName??""},
                new MySqlParameter("@CodeValue", MySqlDbType.VarChar,50){Value=trade.CodeValue??""},
                new MySqlParameter("@CodeTitle", MySqlDbType.VarChar,50){Value=trade.CodeTitle??""},
                new MySqlParameter("@SVC_COD", MySqlDbType.VarChar,50){Value=trade.SVC_COD??""},
                new MySqlParameter("@DlyBillNo",  MySqlDbType.VarChar,255){Value=trade.DlyBillNo??""},
                new MySqlParameter("@Logistics",  MySqlDbType.VarChar,100){Value=trade.Logistics??""}, 
                 new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,100){Value=trade.TemplateName??""}, 
                  new MySqlParameter("@InvoiceTemplateName",  MySqlDbType.VarChar,100){Value=trade.InvoiceTemplateName??""},
               new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=trade.CpCode??""},
                new MySqlParameter("@DlyBillStatus",  MySqlDbType.VarChar,50){Value=(int)trade.DlyBillStatus},
                  new MySqlParameter("@SVCPROMISEDELIVERY",  MySqlDbType.VarChar,100){Value=trade.SVCPROMISEDELIVERY??""},
                 new MySqlParameter("@PrintNo", MySqlDbType.VarChar,50){Value=trade.PrintNo??""},
 new MySqlParameter("@WuliuId",  MySqlDbType.VarChar,50){Value=trade.WuliuId??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}

                      };
            string sql =
                " update `trade` set `RouteCode`=@RouteCode,`ShippingBranchName`=@ShippingBranchName,`MailnoPosition`=@MailnoPosition" +
                ",`PackageCenterCode`=@PackageCenterCode,`PackageCenterName`=@PackageCenterName" +
                ",`CodeValue`=@CodeValue,`CodeTitle`=@CodeTitle,`SVC_COD`=@SVC_COD,`DlyBillNo`=@DlyBillNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`InvoiceTemplateName`=@InvoiceTemplateName,`CpCode`=@CpCode" +
                ",`DlyBillStatus`=@DlyBillStatus,`SVCPROMISEDELIVERY`=@SVCPROMISEDELIVERY " +
                " ,`PrintNo`=@PrintNo,`WuliuId`=@WuliuId where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 发货单打印发货
        /// </summary>
        /// <param name="trade">订单</param>
        /// <returns></returns>
        public bool UpdateDlyBillNoTrade(Trade trade)
        {
            // Same field set as UpdateTradeForStatus except that DlyBillStatus and WuliuId are
            // left alone and SellerRemark and InvoiceContent are also written. Null strings again
            // overwrite stored values with empty strings.
            MySqlParameter[] parameters =
                      {
              new MySqlParameter("@RouteCode", MySqlDbType.VarChar,50){Value=trade.RouteCode??""},
                new MySqlParameter("@ShippingBranchName", MySqlDbType.VarChar,50){Value=trade.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition", MySqlDbType.VarChar,50){Value=trade.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode", MySqlDbType.VarChar,50){Value=trade.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName", MySqlDbType.VarChar,50){Value=trade.PackageCenterName??""},
                new MySqlParameter("@CodeValue", MySqlDbType.VarChar,50){Value=trade.CodeValue??""},
                new MySqlParameter("@CodeTitle", MySqlDbType.VarChar,50){Value=trade.CodeTitle??""},
                new MySqlParameter("@SVC_COD", MySqlDbType.VarChar,50){Value=trade.SVC_COD??""},
                new MySqlParameter("@DlyBillNo",  MySqlDbType.VarChar,255){Value=trade.DlyBillNo??""},
                new MySqlParameter("@Logistics",  MySqlDbType.VarChar,100){Value=trade.Logistics??""}, 
                 new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,100){Value=trade.TemplateName??""}, 
                  new MySqlParameter("@InvoiceTemplateName",  MySqlDbType.VarChar,100){Value=trade.InvoiceTemplateName??""},
               new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=trade.CpCode??""},
                  new MySqlParameter("@SVCPROMISEDELIVERY",  MySqlDbType.VarChar,100){Value=trade.SVCPROMISEDELIVERY??""},
                 new MySqlParameter("@PrintNo", MySqlDbType.VarChar,50){Value=trade.PrintNo??""},
                           new MySqlParameter("@SellerRemark",  MySqlDbType.VarChar,1000){Value=trade.SellerRemark??""},
                      new MySqlParameter("@InvoiceContent",  MySqlDbType.VarChar,300){Value=trade.InvoiceContent??""},  
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}

                      };
            string sql =
                " update `trade` set `RouteCode`=@RouteCode,`ShippingBranchName`=@ShippingBranchName,`MailnoPosition`=@MailnoPosition" +
                ",`PackageCenterCode`=@PackageCenterCode,`PackageCenterName`=@PackageCenterName" +
                ",`CodeValue`=@CodeValue,`CodeTitle`=@CodeTitle,`SVC_COD`=@SVC_COD,`DlyBillNo`=@DlyBillNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`InvoiceTemplateName`=@InvoiceTemplateName,`CpCode`=@CpCode" +
                ",`SVCPROMISEDELIVERY`=@SVCPROMISEDELIVERY " +
                " ,`PrintNo`=@PrintNo,`SellerRemark`=@SellerRemark,`InvoiceContent`=@InvoiceContent where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 发货单打印发货
        /// </summary>
        /// <param name="trade">订单</param>
        /// <returns></returns>
        public bool UpdatePrintRecord(Trade trade)
        {
            MySqlParameter[] parameters =
            {
              new MySqlParameter("@RouteCode", MySqlDbType.VarChar,50){Value=trade.RouteCode??""},
                new MySqlParameter("@ShippingBranchName", MySqlDbType.VarChar,50){Value=trade.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition", MySqlDbType.VarChar,50){Value=trade.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode", MySqlDbType.VarChar,50){Value=trade.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName", MySqlDbType.VarChar,50){Value=trade.PackageCenterName??""},
                new MySqlParameter("@CodeValue", MySqlDbType.VarChar,50){Value=trade.CodeValue??""},
                new MySqlParameter("@CodeTitle", MySqlDbType.VarChar,50){Value=trade.CodeTitle??""},
                new MySqlParameter("@SVC_COD", MySqlDbType.VarChar,50){Value=trade.SVC_COD??""},
                new MySqlParameter("@DlyBillNo",  MySqlDbType.VarChar,255){Value=trade.DlyBillNo??""},
                new MySqlParameter("@Logistics",  MySqlDbType.VarChar,100){Value=trade.Logistics??""}, 
                 new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,100){Value=trade.TemplateName??""}, 
                 new MySqlParameter("@InvoiceTemplateName",  MySqlDbType.VarChar,100){Value=trade.InvoiceTemplateName??""},
               new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=trade.CpCode??""},
                  new MySqlParameter("@SVCPROMISEDELIVERY",  MySqlDbType.VarChar,100){Value=trade.SVCPROMISEDELIVERY??""},
                 new MySqlParameter("@PrintNo", MySqlDbType.VarChar,50){Value=trade.PrintNo??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=trade.TradeId}
             };
            // Only DlyBillNo, Logistics, TemplateName, CpCode and PrintNo are written, so routing,
            // package-center and invoice-template values on the Trade are not stored by this
            // method; UpdateDlyBillNoTrade or UpdateTradeForStatus write those.
            string sql =
                " update `trade` set `DlyBillNo`=@DlyBillNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`CpCode`=@CpCode" +
                ",`PrintNo`=@PrintNo  where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="entity">订单信息</param>
        /// <returns></returns>
        public bool Add(Trade entity)
        {
            // Inserts a new trade row with every column from the entity, including a TradeId the
            // caller must already have assigned, since no id is generated here. The whole build
            // and execute runs under the static LockObj. No duplicate check is made;
            // Exists(shopid, tradeNo) reports whether a shop already has a trade number.
            lock (LockObj)
            {
                // Strings mostly use ?? "" so they are stored empty rather than NULL;
                // UrgentDeliveryTime is the exception and stores NULL when the entity has none.
                MySqlParameter[] parameters =
            {
                new MySqlParameter("@TradeId", MySqlDbType.Int64)
                {Value = entity.TradeId},
                new MySqlParameter("@ShopId", MySqlDbType.Int32){Value=entity.ShopId},
                new MySqlParameter("@TradeNo",  MySqlDbType.VarChar,150){Value=entity.TradeNo},
                new MySqlParameter("@PayTime",  MySqlDbType.DateTime){Value=entity.PayTime},
                new MySqlParameter("@ComplateTime",  MySqlDbType.DateTime){Value=entity.ComplateTime},
                new MySqlParameter("@CreatedTime",MySqlDbType.DateTime){Value=entity.CreatedTime},
                new MySqlParameter("@BuyerIdent",MySqlDbType.VarChar,50){Value=entity.BuyerIdent??""},
                new MySqlParameter("@BuyerName", MySqlDbType.VarChar, 50) { Value = entity.BuyerName??"" },
                new MySqlParameter("@BuyerRemark", MySqlDbType.VarChar, 1000) { Value = entity.BuyerRemark },
                new MySqlParameter("@ReceiverAddress",MySqlDbType.VarChar,500){Value=entity.ReceiverAddress??""},
                new MySqlParameter("@ReceiverMobile",MySqlDbType.VarChar,80){Value=entity.ReceiverMobile??""},
                new MySqlParameter("@ReceiverName", MySqlDbType.VarChar, 50) { Value = entity.ReceiverName??"" },
                new MySqlParameter("@ReceiverPhone",  MySqlDbType.VarChar,50){Value=entity.ReceiverPhone??""},
                new MySqlParameter("@ReceiverZip",  MySqlDbType.VarChar,50){Value=entity.ReceiverZip??""},
                new MySqlParameter("@Title", MySqlDbType.VarChar, 255){Value=entity.Title??""},
                new MySqlParameter("@PayFeeTotal",  MySqlDbType.Float){Value=entity.PayFeeTotal},
                new MySqlParameter("@DiscountFee",   MySqlDbType.Float){Value=entity.DiscountFee},
                new MySqlParameter("@GoodsMoney", MySqlDbType.Float){Value=entity.GoodsMoney},
                new MySqlParameter("@GoodsAmount", MySqlDbType.Int32){Value=entity.GoodsAmount},
                new MySqlParameter("@ConsignTime",  MySqlDbType.DateTime){Value=entity.ConsignTime},
                new MySqlParameter("@LastUpdateTime",  MySqlDbType.DateTime){Value=entity.LastUpdateTime},
                new MySqlParameter("@State",MySqlDbType.VarChar,100){Value=entity.State??""},
                new MySqlParameter("@TradeType",  MySqlDbType.VarChar,50){Value=entity.TradeType??""},
                new MySqlParameter("@OrderNumbers",MySqlDbType.Int32){Value=entity.OrderNumbers},
                new MySqlParameter("@TradeMemo", MySqlDbType.VarChar,255){Value=entity.TradeMemo??""},
                new MySqlParameter("@DlyBillNo", MySqlDbType.VarChar,255){Value=entity.DlyBillNo??""},
                new MySqlParameter("@TotalPostFee",  MySqlDbType.Float){Value=entity.TotalPostFee},
                new MySqlParameter("@PostFee",  MySqlDbType.Float){Value=entity.PostFee},
                new MySqlParameter("@TransportType",  MySqlDbType.VarChar,100){Value=entity.TransportType??""},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value=entity.Logistics??""},
                new MySqlParameter("@Memo1", MySqlDbType.VarChar,255){Value=entity.Memo1??""},
                new MySqlParameter("@Memo2", MySqlDbType.VarChar,255){Value=entity.Memo2??""},
                new MySqlParameter("@SellerRemark",  MySqlDbType.VarChar,1000){Value=entity.SellerRemark??""},
                new MySqlParameter("@ExpressMemo", MySqlDbType.VarChar,255){Value=entity.ExpressMemo??""},
                new MySqlParameter("@BuyerRecvRefund", MySqlDbType.Float){Value=entity.BuyerRecvRefund},
                new MySqlParameter("@SellerRecvRefund", MySqlDbType.Float){Value=entity.SellerRecvRefund},
                new MySqlParameter("@TotalCash",  MySqlDbType.Float){Value=entity.TotalCash},
                new MySqlParameter("@PayFeePoint",  MySqlDbType.Float){Value=entity.PayFeePoint},
                new MySqlParameter("@ReceiverCity",  MySqlDbType.VarChar,50){Value=entity.ReceiverCity??""},
                new MySqlParameter("@ReceiverDistrict",   MySqlDbType.VarChar,50){Value=entity.ReceiverDistrict??""},
                new MySqlParameter("@ReceiverState", MySqlDbType.VarChar,50){Value=entity.ReceiverState??""},
                new MySqlParameter("@PrintNo", MySqlDbType.VarChar,50){Value=entity.PrintNo??""},
                new MySqlParameter("@RefundStatus", MySqlDbType.Int32){Value=entity.RefundStatus},
                new MySqlParameter("@DlyBillStatus", MySqlDbType.Int32){Value=(int)entity.DlyBillStatus},
                new MySqlParameter("@ShipBillStatus", MySqlDbType.Int32){Value=entity.ShipBillStatus},
                new MySqlParameter("@IsError", MySqlDbType.Bit){Value=entity.IsError},
                new MySqlParameter("@ErrorMessage",  MySqlDbType.VarChar,200){Value=entity.ErrorMessage??""},
                new MySqlParameter("@StateDesc",  MySqlDbType.VarChar,200){Value=entity.StateDesc??""},
                new MySqlParameter("@ShipStatus", MySqlDbType.Int32){Value=entity.ShipStatus},
                new MySqlParameter("@TradeTypeDesc", MySqlDbType.VarChar,100){Value=entity.TradeTypeDesc??""},
                new MySqlParameter("@GoodsAttr",  MySqlDbType.VarChar,300){Value=entity.GoodsAttr??""},
                new MySqlParameter("@GoodsSellCode",  MySqlDbType.VarChar,200){Value=entity.GoodsSellCode??""},
                new MySqlParameter("@ShopType",  MySqlDbType.Int32){Value=(int)entity.ShopType},
                new MySqlParameter("@IsDelete", MySqlDbType.Bit){Value=entity.IsDelete},
                             new MySqlParameter("@TradeStatus", MySqlDbType.Int32){Value=(int)entity.TradeStatus},
                 new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=entity.CpCode??""},
                  new MySqlParameter("@RouteCode",  MySqlDbType.VarChar,50){Value=entity.RouteCode??""},
                  new MySqlParameter("@ShippingBranchName",  MySqlDbType.VarChar,50){Value=entity.ShippingBranchName??""},
                  new MySqlParameter("@MailnoPosition",  MySqlDbType.VarChar,50){Value=entity.MailnoPosition??""},
                  new MySqlParameter("@PackageCenterCode",  MySqlDbType.VarChar,50){Value=entity.PackageCenterCode??""},
                  new MySqlParameter("@PackageCenterName",  MySqlDbType.VarChar,50){Value=entity.PackageCenterName??""},
                  new MySqlParameter("@CodeValue",  MySqlDbType.VarChar,50){Value=entity.CodeValue??""},
                  new MySqlParameter("@CodeTitle",  MySqlDbType.VarChar,50){Value=entity.CodeTitle??""},
                  new MySqlParameter("@SVC_COD",  MySqlDbType.VarChar,50){Value=entity.SVC_COD??""},
                new MySqlParameter("@TemplateName",  MySqlDbType.VarChar,50){Value=entity.TemplateName??""},
                   new MySqlParameter("@InvoiceTemplateName",  MySqlDbType.VarChar,100){Value=entity.InvoiceTemplateName??""},
                  new MySqlParameter("@WuliuId",  MySqlDbType.VarChar,50){Value=entity.WuliuId??""},
                       new MySqlParameter("@BaseState", MySqlDbType.Int32) { Value = entity.BaseState },
                      new MySqlParameter("@SVCPROMISEDELIVERY",  MySqlDbType.VarChar,100){Value=entity.SVCPROMISEDELIVERY??""},
                      new MySqlParameter("@InvoiceContent",  MySqlDbType.VarChar,300){Value=entity.InvoiceContent??""},
                      new MySqlParameter("@InvoiceCode",  MySqlDbType.VarChar,200){Value=entity.InvoiceCode??""},
                      new MySqlParameter("@InvoiceTitle",  MySqlDbType.VarChar,255){Value=entity.InvoiceTitle??""},
                      new MySqlParameter("@Flag", MySqlDbType.Int32){Value=entity.Flag},
                      new MySqlParameter("@OrderSource", MySqlDbType.VarChar,50){Value=entity.OrderSource??""},
                      new MySqlParameter("@TradeLabel", MySqlDbType.VarChar, 100) { Value = entity.TradeLabel ?? "" },
                      new MySqlParameter("@ProvinceId", MySqlDbType.Int64) { Value = entity.ProvinceId },
                      new MySqlParameter("@CityId", MySqlDbType.Int64) { Value = entity.CityId },
                      new MySqlParameter("@CountyId", MySqlDbType.Int64) { Value = entity.CountyId },
                      new MySqlParameter("@ThreePlTiming", MySqlDbType.Bit) { Value = entity.ThreePlTiming },
                      new MySqlParameter("@SendState", MySqlDbType.VarChar, 50) { Value = entity.SendState ?? "" },
                   new MySqlParameter("@SendCity", MySqlDbType.VarChar, 50) { Value = entity.SendCity ?? "" },
                   new MySqlParameter("@SendDistrict", MySqlDbType.VarChar, 50) { Value = entity.SendDistrict ?? "" },
                   new MySqlParameter("@SendAddress", MySqlDbType.VarChar, 500) { Value = entity.SendAddress ?? "" },
                   new MySqlParameter("@SendMobile", MySqlDbType.VarChar, 50) { Value = entity.SendMobile ?? "" },
                   new MySqlParameter("@SendName", MySqlDbType.VarChar, 500) { Value = entity.SendName ?? "" },
                   new MySqlParameter("@IsDemo", MySqlDbType.Bit) { Value = entity.IsDemo },        
                   new MySqlParameter("@IsUrgentDelivery", MySqlDbType.Bit) { Value = entity.IsUrgentDelivery },
                   new MySqlParameter("@UrgentDeliveryReason", MySqlDbType.VarChar, 500) { Value = entity.UrgentDeliveryReason ?? "" },
                   new MySqlParameter("@UrgentDeliveryRequestId",MySqlDbType.VarChar,128){Value=entity.UrgentDeliveryRequestId??""},
                   new MySqlParameter("@UrgentDeliveryTime",MySqlDbType.DateTime){Value=entity.UrgentDeliveryTime??(object)DBNull.Value},
    

            };
                // The column list and the values list must keep the same order and length because
                // MySQL pairs them by position, while parameters are matched by name, so the order
                // of the array above doesn't matter.
                string sql = " insert  into trade(TradeId,ShopId,TradeNo,PayTime,ComplateTime,CreatedTime" +
                             ",BuyerIdent,BuyerName,BuyerRemark,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip" +
                             ",Title,PayFeeTotal,DiscountFee,GoodsMoney,GoodsAmount,ConsignTime,LastUpdateTime,State,TradeType,OrderNumbers" +
                             ",TradeMemo,DlyBillNo,TotalPostFee,PostFee,TransportType,Logistics,Memo1,Memo2" +
                             ",SellerRemark,ExpressMemo,BuyerRecvRefund,SellerRecvRefund,TotalCash,PayFeePoint" +
                             ",ReceiverCity,ReceiverDistrict,ReceiverState,PrintNo,RefundStatus,DlyBillStatus,ShipBillStatus,IsError" +
                             ",ErrorMessage,StateDesc,ShipStatus,TradeTypeDesc,GoodsAttr,GoodsSellCode,ShopType,IsDelete,TradeStatus" +
                             ",CpCode,`RouteCode`,`ShippingBranchName`,`MailnoPosition`,`PackageCenterCode`,`PackageCenterName`" +
                             ",`CodeValue`,`CodeTitle`,`SVC_COD`,`TemplateName`,`InvoiceTemplateName`,`WuliuId`,`BaseState`" +
                             ",`SVCPROMISEDELIVERY`,`InvoiceContent`,`InvoiceCode`,`InvoiceTitle`,`Flag`,`OrderSource`,`TradeLabel`,`ProvinceId`,`CityId`,`CountyId`,`ThreePlTiming`" +
                           ",`SendState`,`SendCity`,`SendDistrict`,`SendAddress`,`SendMobile`,`SendName`,`IsDemo`" +
                " ,`IsUrgentDelivery`,`UrgentDeliveryReason`,`UrgentDeliveryRequestId`,`UrgentDeliveryTime`" +
                           ")"
                             + " values(@TradeId,@ShopId,@TradeNo,@PayTime,@ComplateTime,@CreatedTime" +
                             ",@BuyerIdent,@BuyerName,@BuyerRemark,@ReceiverAddress,@ReceiverMobile,@ReceiverName,@ReceiverPhone,@ReceiverZip" +
                             ",@Title,@PayFeeTotal,@DiscountFee,@GoodsMoney,@GoodsAmount,@ConsignTime,@LastUpdateTime,@State,@TradeType,@OrderNumbers" +
                             ",@TradeMemo,@DlyBillNo,@TotalPostFee,@PostFee,@TransportType,@Logistics,@Memo1,@Memo2" +
                             ",@SellerRemark,@ExpressMemo,@BuyerRecvRefund,@SellerRecvRefund,@TotalCash,@PayFeePoint" +
                             ",@ReceiverCity,@ReceiverDistrict,@ReceiverState,@PrintNo,@RefundStatus,@DlyBillStatus,@ShipBillStatus,@IsError" +
                             ",@ErrorMessage,@StateDesc,@ShipStatus,@TradeTypeDesc,@GoodsAttr,@GoodsSellCode,@ShopType,@IsDelete" +
                             ",@TradeStatus,@CpCode,@RouteCode,@ShippingBranchName,@MailnoPosition,@PackageCenterCode,@PackageCenterName" +
                             ",@CodeValue,@CodeTitle,@SVC_COD,@TemplateName,@InvoiceTemplateName,@WuliuId,@BaseState,@SVCPROMISEDELIVERY,@InvoiceContent,@InvoiceCode,@InvoiceTitle,@Flag" +
                             ",@OrderSource,@TradeLabel,@ProvinceId,@CityId,@CountyId,@ThreePlTiming,@SendState,@SendCity,@SendDistrict,@SendAddress,@SendMobile,@SendName,@IsDemo" +
                    " ,@IsUrgentDelivery,@UrgentDeliveryReason,@UrgentDeliveryRequestId,@UrgentDeliveryTime);";
                return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            }
        }

        /// <summary>
        /// 根据店铺唯一标识判断订单是否存在
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public bool Exists(int shopid, string tradeNo)
        {
            // Counts trades with this shop and trade number and reports true for one or more; this
            // is the same key Save updates by.
            MySqlParameter[] parameters = 
            { 
                new MySqlParameter("@ShopId",  MySqlDbType.Int32,0){Value=shopid},
                  new MySqlParameter("@TradeNo",  MySqlDbType.VarChar,150){Value=tradeNo}
            };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar
                                   (" select  count(0) from trade where `ShopId`=@ShopId  and `TradeNo`=@TradeNo", CommandType.Text, parameters)) > 0;
        }

        /// <summary>
        /// 不支持
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Remove(Trade entity)
        {
            // Removing by entity is not offered; RemoveTrade takes an id and RemoveTrades a
            // comma-separated list.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Exists(int id)
        {
            // Throws for int ids. Overload resolution matters here: Exists(5) with an int argument
            // binds to this overload and throws, so callers must pass a long, such as 5L or a long
            // variable, to reach the query in Exists(long).
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Trade FindBy(int id)
        {
            // Throws like FindBy(long), and an int argument selects this overload; trades are
            // loaded with GetTrade or GetTrades instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Trade> FindAll()
        {
            // Unfiltered listing is not offered; GetTrades(string) or GetTrades(int) return lists.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IEnumerable<Trade> FindAll(int index, int count)
        {
            // Paged listing is not offered; index and count are never read because the method
            // throws first.
            throw new NotSupportedException();
        }


        /// <summary>
        /// 根据订单Id查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Exists(long id)
        {
            // Counts trades with this TradeId across all shops and reports whether any exist.
            MySqlParameter[] parameters = 
            {
                  new MySqlParameter("@TradeId",MySqlDbType.Int64){Value=id}
            };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(" select  count(0) from trade where  `TradeId`=@TradeId", CommandType.Text, parameters)) > 0;
        }

        /// <summary>
        /// 不支持
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Trade FindBy(long id)
        {
            // Lookup by long id is not offered either; GetTrade(shopId, tradeNo) is the keyed
            // read.
            throw new NotSupportedException();
        }

        #endregion

        #region  订单扩展属性
        /// <summary>
        /// Reports whether tradeattr holds a row for this Int64 number; RemoveTrade and
        /// RemoveTrades delete tradeattr rows by matching this same column against trade ids.
        /// </summary>
        public bool ExistsTradeAttr(long tradeNo)
        {
            MySqlParameter parameter = (new MySqlParameter("@TradeNo", MySqlDbType.Int64, 20)
            { Value = tradeNo });
            return
                Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(" select count(0) from tradeattr where  TradeNo=@TradeNo",
                                                                   CommandType.Text, parameter)) > 0;
        }

        /// <summary>
        /// 添加订单扩展信息
        /// </summary>
        /// <param name="model">订单扩展实体</param>
        /// <returns></returns>
        public bool AddTradeAttr(TradeAttr model)
        {
            // Inserts one tradeattr row without checking ExistsTradeAttr and without taking a
            // lock, unlike Add. Date fields are bound from the model's DateTime values and null
            // strings become empty strings.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tradeattr(");
            strSql.Append("TradeNo,CutoffMinutes,ThreePlTiming,CollectTime,EsDate,DeliveryCps,DeliveryTime,SignTime,ErpHold,TmallDelivery,EsTime,CnService,SendTime)");
            strSql.Append(" values (");
            strSql.Append("@TradeNo,@CutoffMinutes,@ThreePlTiming,@CollectTime,@EsDate,@DeliveryCps,@DeliveryTime,@SignTime,@ErpHold,@TmallDelivery,@EsTime,@CnService,@SendTime)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@TradeNo", MySqlDbType.Int64,20) { Value=model.TradeNo},
					new MySqlParameter("@CutoffMinutes", MySqlDbType.Int64,20) { Value=model.CutoffMinutes},
					new MySqlParameter("@ThreePlTiming", MySqlDbType.Bit) { Value=model.ThreePlTiming},
					new MySqlParameter("@CollectTime", MySqlDbType.DateTime) { Value=model.CollectTime},
					new MySqlParameter("@EsDate", MySqlDbType.DateTime) { Value=model.EsDate},
					new MySqlParameter("@DeliveryCps", MySqlDbType.VarChar,100) { Value=model.DeliveryCps??""},
					new MySqlParameter("@DeliveryTime", MySqlDbType.DateTime) { Value=model.DeliveryTime},
					new MySqlParameter("@SignTime", MySqlDbType.DateTime) { Value=model.SignTime},
					new MySqlParameter("@ErpHold", MySqlDbType.VarChar,50) { Value=model.ErpHold??""},
					new MySqlParameter("@TmallDelivery", MySqlDbType.Bit) { Value=model.TmallDelivery},
					new MySqlParameter("@EsTime", MySqlDbType.Int32,11) { Value=model.EsTime},
					new MySqlParameter("@CnService", MySqlDbType.VarChar,100) { Value=model.CnService??""},
					new MySqlParameter("@SendTime", MySqlDbType.DateTime) { Value=model.SendTime}};
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TradeAttr model)
        {
            // Rewrites every tradeattr column except TradeNo, which only selects the row; a model
            // whose TradeNo has no row changes nothing, so a first write has to go through
            // AddTradeAttr, with ExistsTradeAttr telling the two cases apart.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tradeattr set ");
            strSql.Append("CutoffMinutes=@CutoffMinutes,");
            strSql.Append("ThreePlTiming=@ThreePlTiming,");
            strSql.Append("CollectTime=@CollectTime,");
            strSql.Append("EsDate=@EsDate,");
            strSql.Append("DeliveryCps=@DeliveryCps,");
            strSql.Append("DeliveryTime=@DeliveryTime,");
            strSql.Append("SignTime=@SignTime,");
            strSql.Append("ErpHold=@ErpHold,");
            strSql.Append("TmallDelivery=@TmallDelivery,");
            strSql.Append("EsTime=@EsTime,");
            strSql.Append("CnService=@CnService,");
            strSql.Append("SendTime=@SendTime");
            strSql.Append(" where TradeNo=@TradeNo ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@CutoffMinutes", MySqlDbType.Int64,20) { Value = model.CutoffMinutes},
					new MySqlParameter("@ThreePlTiming", MySqlDbType.Bit) { Value = model.ThreePlTiming},
					new MySqlParameter("@CollectTime", MySqlDbType.DateTime) { Value = model.CollectTime},
					new MySqlParameter("@EsDate", MySqlDbType.DateTime) { Value = model.EsDate},
					new MySqlParameter("@DeliveryCps", MySqlDbType.VarChar,100) { Value = model.DeliveryCps??""},
					new MySqlParameter("@DeliveryTime", MySqlDbType.DateTime) { Value = model.DeliveryTime},
					new MySqlParameter("@SignTime", MySqlDbType.DateTime) { Value = model.SignTime},
					new MySqlParameter("@ErpHold", MySqlDbType.VarChar,50) { Value = model.ErpHold??""},
					new MySqlParameter("@TmallDelivery", MySqlDbType.Bit) { Value = model.TmallDelivery},
					new MySqlParameter("@EsTime", MySqlDbType.Int32,11) { Value = model.EsTime},
					new MySqlParameter("@CnService", MySqlDbType.VarChar,100) { Value = model.CnService??""},
					new MySqlParameter("@SendTime", MySqlDbType.DateTime) { Value = model.SendTime},
					new MySqlParameter("@TradeNo", MySqlDbType.Int64,20) { Value = model.TradeNo}};
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }

        public bool DeleteTradeAttrs(string tradeNolist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tradeattr ");
            var parameters = new List<MySqlParameter>();
            strSql.Append(" where TradeNo in (" + BuildIdParameters(tradeNolist, "TradeNo", parameters) + ")  ");
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// Single-id form used by RemoveTrade; the id is concatenated into the text and compared
        /// with tradeattr.TradeNo. It removes the same rows as DeleteTradeAttr(long), which binds
        /// the value instead.
        /// </summary>
        public bool DeleteTradeAttrs(long tradeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tradeattr ");
            strSql.Append(" where TradeNo = " + tradeId + "  ");
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text);
        }
        /// <summary>
        /// Parameter-bound delete of the tradeattr rows with this number.
        /// </summary>
        public bool DeleteTradeAttr(long tradeNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tradeattr ");
            strSql.Append(" where TradeNo=@TradeNo ");
            MySqlParameter parameter = (new MySqlParameter("@TradeNo", MySqlDbType.Int64, 20)
            { Value = tradeNo });

            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameter);
        }
        /// <summary>
        /// 获取订单扩展信息
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public TradeAttr GetTradeAttr(long tradeNo)
        {
            // Loads one tradeattr row by number, or null when none exists; the explicit column
            // list supplies exactly the columns ConverterTradeAttr reads.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TradeNo,CutoffMinutes,ThreePlTiming,CollectTime,EsDate,DeliveryCps,DeliveryTime,SignTime,ErpHold,TmallDelivery,EsTime,CnService,SendTime from tradeattr ");
            strSql.Append(" where TradeNo=@TradeNo ");
            MySqlParameter parameter = (new MySqlParameter("@TradeNo", MySqlDbType.Int64, 20)
            { Value = tradeNo });
            TradeAttr model = null;
            // The using block releases the reader even if ConverterTradeAttr throws.
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql.ToString(), CommandType.Text, parameter))
            {
                if (reader.Read())
                {
                    model = ConverterTradeAttr(reader);
                }
                reader.Close();
            }
            return model;
        }
        /// <summary>
        /// 订中属性转换
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private TradeAttr ConverterTradeAttr(DbDataReader reader)
        {
            // Maps the current reader row through MySqlDVHelper getters. Each date getter receives
            // DateTime.Now as its third argument, read at the moment this row is converted rather
            // than when the row was stored.
            var attr = new TradeAttr()
            {
                TradeNo = MySqlDVHelper.GetInt64(reader, "TradeNo"),
                CutoffMinutes = MySqlDVHelper.GetInt64(reader, "CutoffMinutes"),
                ThreePlTiming = MySqlDVHelper.GetBoolean(reader, "ThreePlTiming"),
                CollectTime = MySqlDVHelper.GetDateTime(reader, "CollectTime", DateTime.Now),
                EsDate = MySqlDVHelper.GetDateTime(reader, "EsDate", DateTime.Now),
                DeliveryCps = MySqlDVHelper.GetString(reader, "DeliveryCps"),
                DeliveryTime = MySqlDVHelper.GetDateTime(reader, "DeliveryTime", DateTime.Now),
                SignTime = MySqlDVHelper.GetDateTime(reader, "SignTime", DateTime.Now),
                ErpHold = MySqlDVHelper.GetString(reader, "ErpHold"),
                TmallDelivery = MySqlDVHelper.GetBoolean(reader, "TmallDelivery"),
                EsTime = MySqlDVHelper.GetInt(reader, "EsTime"),
                CnService = MySqlDVHelper.GetString(reader, "CnService"),
                SendTime = MySqlDVHelper.GetDateTime(reader, "SendTime", DateTime.Now),
            };
            return attr;
        }
        #endregion

        #region  订单详细地址扩展

        /// <summary>
        /// 详细地址转换
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private TradeDetail ConvertDataRowToTradeDetailEntity(DbDataReader reader)
        {
            // Maps the receiver fields of a detail row; TradeId must be non-null because
            // Convert.ToInt64 throws InvalidCastException on DBNull, while the string fields turn
            // NULL into empty strings.
            var tradeDetail = new TradeDetail
            {
                TradeId = Convert.ToInt64(reader["TradeId"]),
                ReceiverAddress = reader["ReceiverAddress"].ToString(),
                ReceiverMobile = reader["ReceiverMobile"].ToString(),
                ReceiverName = reader["ReceiverName"].ToString(),
                ReceiverPhone = reader["ReceiverPhone"].ToString(),
                ReceiverState = reader["ReceiverState"].ToString(),
                ReceiverDistrict = reader["ReceiverDistrict"].ToString(),
                ReceiverCity = reader["ReceiverCity"].ToString(),
            };
            return tradeDetail;
        }

        /// <summary>
        /// 查询订单详细地址
        /// </summary>
        /// <param name="tradeId">订单ID</param>
        /// <returns></returns>
        public TradeDetail GetTradeDetail(long tradeId)
        {
            // Returns the first TradeDetail row for this trade id, or null when none exists; both
            // trade mappings call it for every TB trade they convert.
            MySqlParameter[] parameters = 
            { 
                new MySqlParameter("@TradeId",  MySqlDbType.Int64){Value=tradeId}
            };
            var read = DBHelperFactory.DbHelper.ExcuteReader(" select * from TradeDetail where  TradeId=@TradeId limit 1",
                                                             CommandType.Text, parameters);
            TradeDetail model = null;
            if (read.Read())
            {
                model = ConvertDataRowToTradeDetailEntity(read);
            }
            read.Close();
            return model;
        }
        /// <summary>
        /// 查询所有详细地址（不支持）
        /// </summary>
        /// <returns></returns>
        public List<TradeDetail> GetTradeDetails()
        {
            // Listing every detail row is not offered; GetTradeDetail reads one trade's detail.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 添加详细地址
        /// </summary>
        /// <param name="tradeDetail">详细地址列表</param>
        /// <returns></returns>
        public bool AddTradeDetail(TradeDetail tradeDetail)
        {
            // Inserts a detail row under TradeDetailObj without an existence check, so a second
            // call for the same TradeId adds another row unless a key on the table forbids it, and
            // GetTradeDetail then returns only one of them.
            lock (TradeDetailObj)
            {
                MySqlParameter[] parameters =
                {
                     new MySqlParameter("@TradeId", MySqlDbType.Int64) {Value = tradeDetail.TradeId},
                     new MySqlParameter("@ReceiverAddress",  MySqlDbType.VarChar,500){Value=tradeDetail.ReceiverAddress??""},
                     new MySqlParameter("@ReceiverMobile", MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverMobile??""},
                      new MySqlParameter("@ReceiverName", MySqlDbType.VarChar, 50) { Value = tradeDetail.ReceiverName??"" },
                      new MySqlParameter("@ReceiverPhone",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverPhone??""},
                      new MySqlParameter("@ReceiverState",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverState??""},
                      new MySqlParameter("@ReceiverDistrict",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverDistrict??""},
                      new MySqlParameter("@ReceiverCity",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverCity??""}
            };
                string sql =
                    " insert  into tradedetail(TradeId,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverState,ReceiverDistrict,ReceiverCity)"
                    + " values(@TradeId,@ReceiverAddress,@ReceiverMobile,@ReceiverName,@ReceiverPhone,@ReceiverState,@ReceiverDistrict,@ReceiverCity);";
                return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            }
        }

        /// <summary>
        /// 根据订单Id删除
        /// </summary>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        public bool DeleteTradeDetail(long tradeId)
        {
            // Removes every detail row for this trade id, with the id formatted into the SQL text;
            // RemoveTrade calls it after the trade row is gone.
            string sql = string.Format(" DELETE from `TradeDetail` where `TradeId` = ({0})", tradeId);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
        }

        /// <summary>
        /// 修改地址
        /// </summary>
        /// <param name="tradeDetail"></param>
        /// <returns></returns>
        public bool UpdateTradeDetail(TradeDetail tradeDetail)
        {
            // Overwrites all receiver fields of the detail row for this TradeId; nulls become
            // empty strings, so a partly filled TradeDetail clears the rest. When no detail row
            // exists nothing is inserted, so AddTradeDetail must have run first.
            MySqlParameter[] parameters =
            {
                    new MySqlParameter("@TradeId", MySqlDbType.Int64) {Value = tradeDetail.TradeId},
                    new MySqlParameter("@ReceiverAddress",  MySqlDbType.VarChar,500){Value=tradeDetail.ReceiverAddress??""},
                     new MySqlParameter("@ReceiverMobile", MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverMobile??""},
                      new MySqlParameter("@ReceiverName", MySqlDbType.VarChar, 50) { Value = tradeDetail.ReceiverName??"" },
                      new MySqlParameter("@ReceiverPhone",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverPhone??""},
                      new MySqlParameter("@ReceiverState",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverState??""},
                      new MySqlParameter("@ReceiverDistrict",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverDistrict??""},
                      new MySqlParameter("@ReceiverCity",  MySqlDbType.VarChar,50){Value=tradeDetail.ReceiverCity??""}
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery("update `tradedetail` set `ReceiverAddress`=@ReceiverAddress,`ReceiverMobile`=@ReceiverMobile,`ReceiverName`=@ReceiverName"
                                                            + " ,`ReceiverPhone`=@ReceiverPhone,`ReceiverState`=@ReceiverState,`ReceiverDistrict`=@ReceiverDistrict,`ReceiverCity`=@ReceiverCity "
                                                            + " where  `TradeId`=@TradeId", CommandType.Text, parameters);
        }

        #endregion


        #region 订单详细地址扩展果果早版发货单

        /// <summary>
        /// 详细地址转换
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private GuoGuoDetail ConvertDataRowToGuoGuoDetailEntity(DbDataReader reader)
        {
            // Maps a guoguodetail row; TradeId and TdOrderId go through Convert.ToInt64, which
            // throws InvalidCastException on DBNull, and the text columns become empty strings
            // when NULL.
            var guoguoDetail = new GuoGuoDetail()
            {
                TradeId = Convert.ToInt64(reader["TradeId"]),
                TdOrderId = Convert.ToInt64(reader["TdOrderId"]),
                CpCode = reader["CpCode"].ToString(),
                MailNo = reader["MailNo"].ToString(),
                PrintData = reader["PrintData"].ToString(),
            };
            return guoguoDetail;
        }

        /// <summary>
        /// 查询果果早版发货单Model
        /// </summary>
        /// <param name="tradeId">订单ID</param>
        /// <returns></returns>
        public GuoGuoDetail GetGuoGuoDetail(long tradeId)
        {
            // Returns the first guoguodetail row for this trade id, or null when none exists; with
            // several rows for one trade, limit 1 without ordering leaves the choice to MySQL.
            MySqlParameter[] parameters = 
            { 
                new MySqlParameter("@TradeId",  MySqlDbType.Int64){Value=tradeId}
            };
            var read = DBHelperFactory.DbHelper.ExcuteReader(" select * from guoguodetail where  TradeId=@TradeId limit 1",
                                                             CommandType.Text, parameters);
            GuoGuoDetail model = null;
            if (read.Read())
            {
                model = ConvertDataRowToGuoGuoDetailEntity(read);
            }
            read.Close();
            return model;
        }

        /// <summary>
        /// 添加详细地址
        /// </summary>
        /// <param name="guoGuoDetail">果果发货单详细信息</param>
        /// <returns></returns>
        public bool AddGuoGuoDetail(GuoGuoDetail guoGuoDetail)
        {
            // Shares TradeDetailObj with AddTradeDetail, so these inserts and detail inserts run
            // one at a time within this process. PrintData is bound as Text rather than a sized
            // VarChar like the other strings.
            lock (TradeDetailObj)
            {
                MySqlParameter[] parameters =
                {
                     new MySqlParameter("@TradeId", MySqlDbType.Int64) {Value = guoGuoDetail.TradeId},
                     new MySqlParameter("@TdOrderId", MySqlDbType.Int64) {Value = guoGuoDetail.TdOrderId},
                     new MySqlParameter("@CpCode",  MySqlDbType.VarChar,50){Value=guoGuoDetail.CpCode??""},
                     new MySqlParameter("@MailNo",  MySqlDbType.VarChar,50){Value=guoGuoDetail.MailNo??""},
                     new MySqlParameter("@PrintData",  MySqlDbType.Text){Value=guoGuoDetail.PrintData??""}
            };
                string sql =
                    " insert  into guoguodetail(TradeId,TdOrderId,CpCode,MailNo,PrintData)" +
                    " values(@TradeId,@TdOrderId,@CpCode,@MailNo,@PrintData);";
                return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            }
        }

        /// <summary>
        /// 根据订单Id删除
        /// </summary>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        public bool DeleteGuoGuoDetail(long tradeId)
        {
            // Deletes every guoguodetail row for this trade id, with the id formatted into the SQL
            // text; neither RemoveTrade nor RemoveTrades calls it.
            string sql = string.Format(" DELETE from `guoguodetail` where `TradeId` = ({0})", tradeId);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
        }

        /// <summary>
        /// 修改Model（不支持）
        /// </summary>
        /// <param name="guoGuoDetail">果果发货单详细信息</param>
        /// <returns></returns>
        public bool UpdateGuoGuoDetail(GuoGuoDetail guoGuoDetail)
        {
            // Changing a stored guoguodetail row is not offered; the row can be deleted with
            // DeleteGuoGuoDetail and inserted again with AddGuoGuoDetail.
            throw new NotSupportedException();
        }

        #endregion
    }
}
