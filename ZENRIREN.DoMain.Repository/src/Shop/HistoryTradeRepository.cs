/*
 * Reads and writes trade rows in the MySQL `historytrade` table and a side table, `tradeattr`,
 * keyed by a numeric trade number. Every method builds SQL text and hands it to the shared
 * DBHelperFactory.DbHelper, then returns that helper's bool, scalar, reader or DataTable result.
 * Rows read whole are turned into HistoryTrade objects by two parallel mappers: one for DataTable
 * rows and one for open readers. Methods that take comma-separated id lists pass them through
 * ToIdList before splicing them into `in (...)`. Filter-taking methods splice a caller-written SQL
 * condition into the statement instead of binding parameters. Only Add takes the static lock, and
 * three of the interface's members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// Holds no instance fields, so every instance behaves the same. The only state shared between
    /// calls is the static LockObj and whatever DbHelper the factory hands out. Each public method
    /// is one self-contained database round trip, except RemoveTrades, which chains three deletes,
    /// and GetTradesForPrice, which runs its scalar query more than once.
    /// </summary>
    public class HistoryTradeRepository : IHistoryTradeRepository
    {
        /// <summary>
        /// The lock is static, so one lock object covers Add on every instance in the process. No
        /// other method takes this lock, so Save, the Update methods and the deletes never wait on
        /// it and can run while an insert is in progress.
        /// </summary>
        private static readonly Object LockObj = new Object();

        /// <summary>
        /// Turns a loose comma-separated id string into a canonical list of 64-bit integers for an
        /// SQL `in (...)` clause. A null input is treated as empty, and empty pieces are dropped.
        /// Any piece that is not a plain integer makes long.Parse throw FormatException, and values
        /// outside the long range throw OverflowException, so a bad id stops the whole statement
        /// before any SQL runs. When the input is null, blank or only commas, the result is an
        /// empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Trace for the input `" 12, '007' ,,\"5\""`. After the split and the trim/strip/trim
            // steps the pieces are "12", "007", "" and "5". The empty one is filtered out. Parsing
            // and re-printing with the invariant culture gives "12", "7" and "5", so the joined
            // result is "12,7,5". The second Trim matters because quotes can sit inside
            // surrounding spaces, as in " '3' ".
            return string.Join(",", (ids ?? "").Split(',')
                .Select(id => id.Trim().Trim('\'', '"').Trim())
                .Where(id => id.Length > 0)
                .Select(id => long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }
        /// <summary>
        /// 更新交易标签
        /// </summary>
        /// <param name="oldTradeLabel"></param>
        /// <param name="newTradeLabel"></param>
        /// <returns></returns>
        public  bool UpdateTradeLabel(string oldTradeLabel, string newTradeLabel)
        {
            // Renames a label on every `historytrade` row that carries the old label, whatever its
            // shop or trade. Both values go in as VarChar(100) parameters. A null newTradeLabel is
            // passed through as given, not turned into an empty string. The bool returned is
            // whatever DbHelper.ExecuteNonQuery reports, as in every write method in this class.
            var parameters = new[]
            {
                new MySqlParameter("@NewTradeLabel",MySqlDbType.VarChar,100){Value = newTradeLabel},
                new MySqlParameter("@OldTradeLabel",MySqlDbType.VarChar,100){Value = oldTradeLabel}
            };
            var commandText = " update `historytrade` set `TradeLabel`=@NewTradeLabel  where  `TradeLabel`=@OldTradeLabel";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 配货单打印回写物流信息
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateTradeForAssociation(HistoryTrade trade)
        {
            // Writes only the waybill number and print number for one trade, matched by TradeId.
            // Null values on the trade become empty strings. Passing a trade whose DlyBillNo or
            // PrintNo is null therefore blanks those columns rather than leaving their stored
            // values in place.
            var parameters = new[]
            {
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = trade.DlyBillNo??""},
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,255){Value = trade.PrintNo??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            var commandText = " update `historytrade` set `DlyBillNo`=@DlyBillNo,`PrintNo`=@PrintNo where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 同步卖家服务，审核状态
        /// </summary>
        public  bool UpdateTradeStatus(HistoryTrade trade)
        {
            // Overwrites seven status-related columns for the row with trade.TradeId. Each enum is
            // cast to int so that it matches the Int32 parameter type, and the bool IsDemo travels
            // as a Bit. Every listed column is replaced, so the caller must pass a trade whose
            // other statuses are already current, or they will be reset to whatever the object
            // holds.
            var parameters = new[]
            {
                new MySqlParameter("@DlyBillStatus", MySqlDbType.Int32) { Value = (int)trade.DlyBillStatus },//打印单
                new MySqlParameter("@StateDesc", MySqlDbType.VarChar, 200) { Value = trade.StateDesc },
                new MySqlParameter("@RefundStatus", MySqlDbType.Int32) { Value = (int)trade.RefundStatus },
                new MySqlParameter("@ShipBillStatus", MySqlDbType.Int32) { Value = (int)trade.ShipBillStatus },//发货单
                new MySqlParameter("@ShipStatus", MySqlDbType.Int32) { Value = (int)trade.ShipStatus },
                new MySqlParameter("@TradeStatus", MySqlDbType.Int32) { Value = (int)trade.TradeStatus },
                new MySqlParameter("@IsDemo", MySqlDbType.Bit) { Value = trade.IsDemo },//演示数据
                new MySqlParameter("@TradeId", MySqlDbType.Int64) { Value = trade.TradeId }
            }; 
            const string commandText = " update `historytrade` set `DlyBillStatus`=@DlyBillStatus,`StateDesc`=@StateDesc,`RefundStatus`=@RefundStatus, `ShipBillStatus`=@ShipBillStatus ,`ShipStatus`=@ShipStatus,`TradeStatus`=@TradeStatus,`IsDemo`=@IsDemo  where `TradeId` =@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 退款发生状态变更时调用
        /// </summary>
        /// <param name="refundType"></param>
        /// <param name="tradeNo"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public  bool UpdateTradeForRefundStatus(RefundType refundType, string tradeNo, int shopId)
        {
            // Unlike most updates here, this one matches on ShopId plus TradeNo rather than
            // TradeId, so a caller that only knows the trade number can use it. Every row in that
            // shop with that number gets the new refund status. The RefundType enum is stored as
            // its int value.
            var parameters = new[]
            {
                new MySqlParameter("@RefundStatus",MySqlDbType.Int32){Value = (int)refundType},
                new MySqlParameter("@ShopId",MySqlDbType.Int32){Value = shopId},
                new MySqlParameter("@TradeNo",MySqlDbType.VarChar,150){Value = tradeNo}
            };
            var commandText = " update `historytrade` set `RefundStatus`=@RefundStatus where `ShopId`=@ShopId AND `TradeNo` = @TradeNo ";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 修改商家编码，属性，宝贝标题
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public  bool UpdateGoodsInfo(HistoryTrade trade)
        {
            // Replaces the goods attribute text, seller code, title and goods amount for one
            // TradeId. The three strings fall back to "" when null, so a null on the trade clears
            // the stored value. GoodsAmount is written as given.
            var parameters = new[]
            {
                new MySqlParameter("@GoodsAttr",MySqlDbType.VarChar,300){Value = trade.GoodsAttr??""},
                new MySqlParameter("@GoodsSellCode",MySqlDbType.VarChar,200){Value = trade.GoodsSellCode??""},
                new MySqlParameter("@Title",MySqlDbType.VarChar,255){Value = trade.Title??""},
                new MySqlParameter("@GoodsAmount",MySqlDbType.Int32){Value = trade.GoodsAmount},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            var commandText = " update `historytrade` set `GoodsAttr`=@GoodsAttr,`GoodsSellCode`=@GoodsSellCode,`Title`=@Title,`GoodsAmount`=@GoodsAmount where `TradeId` =@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新订单锁定状态
        /// </summary>
        /// <param name="tradeIds"></param>
        /// <param name="baseState"></param>
        /// <returns></returns>
        public bool UpdateTradeLockState(string tradeIds,BaseState baseState)
        {
            // The id list goes through ToIdList and the enum's numeric value is formatted straight
            // into the text; neither is a bound parameter. Trace: tradeIds "5, 6" and a BaseState
            // member whose value is 1 give ` update `historytrade` set `BaseState`=1 where
            // `TradeId` in (5,6)`. A non-numeric id throws before the statement is sent.
            var commandText = string.Format(" update `historytrade` set `BaseState`={1} where `TradeId` in ({0})", ToIdList(tradeIds),(int)baseState);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text);
        }

        /// <summary>
        /// 更新每一个订单对应快递单号
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="invoiceTemplateName"></param>
        /// <param name="shipStatus"></param>
        /// <param name="printNo"></param>
        /// <returns></returns>
        public bool UpdateInvoiceTemplate(long tradeId, string invoiceTemplateName,StatusEnum shipStatus,string printNo)
        {
            // Sets the invoice template name, print number and a status for one trade. The
            // shipStatus argument is written to the `ShipBillStatus` column, not to `ShipStatus`,
            // so it changes the shipping-bill status. The template name and printNo are passed
            // through without a null fallback.
            var parameters = new[]
            {
                new MySqlParameter("@InvoiceTemplateName",MySqlDbType.VarChar,100){Value = invoiceTemplateName},
                new MySqlParameter("@ShipBillStatus",MySqlDbType.Int32){Value = (int)shipStatus},
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,50){Value = printNo},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = tradeId}
            };
            var commandText = " update `historytrade` set `invoiceTemplateName`=@InvoiceTemplateName , ShipBillStatus=@ShipBillStatus,`PrintNo`=@PrintNo where `TradeId` = @TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新商品名字
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateGoodName(HistoryTrade trade)
        {             
                // Changes only the Title column of the row with trade.TradeId. Title is passed as
                // given, with no "" fallback for null.
                var parameters = new[]
                {
                    new MySqlParameter("@Title",MySqlDbType.VarChar,255){Value = trade.Title},
                     new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
                    
                };
                var commandText = " update `historytrade` set `Title`=@Title  where `TradeId`=@TradeId";
                return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);

        }

        /// <summary>
        /// 更新商品名字
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="titile"></param>
        /// <returns></returns>
        public bool UpdateGoodName(string filter,string titile)
        {
            // The filter text is appended after " where " unchanged, so it must be a complete SQL
            // condition, such as "ShopId=3 and GoodsSellCode='A1'". It must not begin with its own
            // "where", because this overload always adds one; the filter-based readers below
            // behave differently. The new title is the only bound parameter.
            var commandText = string.Format(" update `historytrade` set `Title`=@Title  where  "+filter);
                var parameters = new[]
                {
                    new MySqlParameter("@Title",MySqlDbType.VarChar,255){Value = titile}
                };
                
                return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);

        }

        #region 报表统计
        /// <summary>
        /// 统计将交易汇总
        /// 按天
        /// </summary>
        /// <param name="shopIds"></param>
        /// <param name="sDate"></param>
        /// <param name="eDate"></param>
        /// <returns></returns>
        public List<ReportModel> GeTradesForReport( List<string> shopIds, DateTime sDate, DateTime eDate )
        {
            // The shop ids are first joined with commas only so the emptiness test can run on one
            // string. A null or empty list, or one holding only blank strings with no comma
            // between them, returns an empty list without touching the database.
            var shopstr = string.Join(",", shopIds);
            var datalist = new List<ReportModel>();
            if (string.IsNullOrWhiteSpace(shopstr))
                return datalist;
            // Sums SellerRecvRefund per calendar day of CreatedTime. The range starts at midnight
            // of sDate and ends at 23:59:59 of eDate, both inclusive. Passing the same day as
            // sDate and eDate therefore covers just that one day. The time parts of the two
            // DateTime arguments are ignored because only "yyyy-MM-dd" is formatted. Shop ids go
            // through ToIdList, so a non-numeric shop id throws FormatException.
            var commandText = string.Format(" SELECT   date_format(CreatedTime, '%Y-%m-%d' ) as `Create`,SUM(SellerRecvRefund) Price FROM historytrade where CreatedTime BETWEEN '{0}' and '{1} 23:59:59' and shopid in ({2}) GROUP BY date_format(CreatedTime, '%Y-%m-%d' ) ", sDate.ToString("yyyy-MM-dd"), eDate.ToString("yyyy-MM-dd"), ToIdList(shopstr));
            var reader = DBHelperFactory.DbHelper.ExcuteReader(commandText, CommandType.Text);
            while (reader.Read())
            {
                // `Create` is the day text produced by date_format, in the form yyyy-MM-dd, and it
                // is stored as a string rather than parsed back to a DateTime. Price is converted
                // from the summed column to double.
                var report = new ReportModel
                {
                    CreateTime = reader["Create"].ToString(),
                    Price = Convert.ToDouble(reader["Price"])
                };
                datalist.Add(report);
            }
            // Closes the reader only after every grouped row has been copied into the list. The
            // list has one ReportModel per day that had at least one trade; days with no trades do
            // not appear.
            reader.Close();
            return datalist;
        }
        #endregion

        #region 帮助类
        /// <summary>
        /// Returns the earliest CreatedTime in the table. On an empty table MIN yields SQL NULL,
        /// which arrives as DBNull, and the method then returns local now minus three days. Callers
        /// that use this as the start of a range therefore still get a recent window when there is
        /// no data.
        /// </summary>
        public DateTime GetMinCreateTime()
        {
            var scalar = DBHelperFactory.DbHelper.ExecuteScalar("SELECT MIN(CreatedTime) FROM `HistoryTrade`;", CommandType.Text);
            if (!(scalar is DBNull))
            {
                return Convert.ToDateTime(scalar);
            }
            return DateTime.Now.AddDays(-3);
        }
        /// <summary>
        /// 将数据库记录中的信息转成实体对象
        /// </summary>
        /// <returns></returns>
        private HistoryTrade ConvertDataRowToEntity(DataRow row)
        {
            // Maps one DataTable row, as produced by the DataTable-based readers, to a
            // HistoryTrade. The direct enum casts such as (RefundType)row["RefundStatus"] unbox
            // the cell, so those columns must come back as the enum's underlying integer type.
            // UrgentDeliveryTime is the one column whose presence is checked first; the table may
            // lack it, in which case the value is null. A column added to `historytrade` needs
            // matching changes here, in ConvertReaderToEntity, in Add and in Save.
            var trade = new HistoryTrade
            {
                TradeId = Convert.ToInt64(row["TradeId"]),
                ShopId = Convert.ToInt32(row["ShopId"]),
                TradeNo = row["TradeNo"].ToString(),
                PayTime = Convert.ToDateTime((row["PayTime"] ?? "1900-01-01")),
                ComplateTime = Convert.ToDateTime((row["ComplateTime"] ?? "1900-01-01")),
                CreatedTime = Convert.ToDateTime((row["CreatedTime"] ?? "1900-01-01")),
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
                ConsignTime = Convert.ToDateTime((row["ConsignTime"] ?? "1900-01-01")),
                LastUpdateTime = Convert.ToDateTime((row["LastUpdateTime"] ?? "1900-01-01")),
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
                //加急字段
                IsUrgentDelivery = MySqlDVHelper.GetBoolean(row, "IsUrgentDelivery", false),
                UrgentDeliveryReason = MySqlDVHelper.GetString(row, "UrgentDeliveryReason"),
                UrgentDeliveryRequestId = MySqlDVHelper.GetString(row, "UrgentDeliveryRequestId"),
                UrgentDeliveryTime = row.Table.Columns.Contains("UrgentDeliveryTime") && row["UrgentDeliveryTime"] != DBNull.Value ? Convert.ToDateTime(row["UrgentDeliveryTime"]) : (DateTime?)null,
                //退款相关
                BuyerRecvRefund = Convert.ToDouble(row["BuyerRecvRefund"]),
                SellerRecvRefund = Convert.ToDouble(row["SellerRecvRefund"]),
                TotalCash = Convert.ToDouble(row["TotalCash"]),
                PayFeePoint = Convert.ToDouble(row["PayFeePoint"]),
                ReceiverCity = row["ReceiverCity"].ToString(),
                ReceiverDistrict = row["ReceiverDistrict"].ToString(),
                ReceiverState = row["ReceiverState"].ToString(),
                PrintNo = row["PrintNo"].ToString(),
                RefundStatus = (RefundType)row["RefundStatus"],
                DlyBillStatus = (StatusEnum)row["DlyBillStatus"],
                ShipBillStatus = (StatusEnum)row["ShipBillStatus"],
                IsError = MySqlDVHelper.GetBoolean(row, "IsError", false),
                ErrorMessage = MySqlDVHelper.GetString(row, "ErrorMessage"),
                StateDesc = MySqlDVHelper.GetString(row, "StateDesc"),
                TradeTypeDesc = MySqlDVHelper.GetString(row, "TradeTypeDesc"),
                GoodsSellCode = MySqlDVHelper.GetString(row, "GoodsSellCode"),//商家编码           
                GoodsAttr = MySqlDVHelper.GetString(row, "GoodsAttr"),
                ShopType = (ShopType)row["ShopType"],
                IsDelete = MySqlDVHelper.GetBoolean(row, "IsDelete", false),
                ShipStatus = (ShipStatusEnum)row["ShipStatus"],
                TradeStatus = (TradeStatus)row["TradeStatus"],
                CpCode = MySqlDVHelper.GetString(row, "CpCode"),
                RouteCode = MySqlDVHelper.GetString(row, "RouteCode"),
                ShippingBranchName = MySqlDVHelper.GetString(row, "ShippingBranchName"),
                MailnoPosition = MySqlDVHelper.GetString(row, "MailnoPosition"),
                PackageCenterCode = MySqlDVHelper.GetString(row, "PackageCenterCode"),
                PackageCenterName = MySqlDVHelper.GetString(row, "PackageCenterName"),
                CodeValue = MySqlDVHelper.GetString(row, "CodeValue"),
                CodeTitle = MySqlDVHelper.GetString(row, "CodeTitle"),
                SVC_COD = MySqlDVHelper.GetString(row, "SVC_COD"),
                TemplateName = MySqlDVHelper.GetString(row, "TemplateName"),
                InvoiceTemplateName = MySqlDVHelper.GetString(row, "InvoiceTemplateName"),
                WuliuId = MySqlDVHelper.GetString(row, "WuliuId"),
                SVCPROMISEDELIVERY = MySqlDVHelper.GetString(row, "SVCPROMISEDELIVERY"),
                BaseState = (BaseState)row["BaseState"],
                InvoiceContent = MySqlDVHelper.GetString(row, "InvoiceContent"),
                InvoiceCode = MySqlDVHelper.GetString(row, "InvoiceCode"),
                InvoiceTitle = MySqlDVHelper.GetString(row, "InvoiceTitle"),
                Flag = MySqlDVHelper.GetInt(row, "Flag"),
                OrderSource = MySqlDVHelper.GetString(row, "OrderSource"),
                TradeLabel = MySqlDVHelper.GetString(row, "TradeLabel"),
                ProvinceId = MySqlDVHelper.GetInt64(row, "ProvinceId"),
                CityId = MySqlDVHelper.GetInt64(row, "CityId"),
                CountyId = MySqlDVHelper.GetInt64(row, "CountyId"),
                ThreePlTiming = MySqlDVHelper.GetBoolean(row, "ThreePlTiming", false),
                SendState = MySqlDVHelper.GetString(row, "SendState"),
                SendCity = MySqlDVHelper.GetString(row, "SendCity"),
                SendDistrict = MySqlDVHelper.GetString(row, "SendDistrict"),
                SendAddress = MySqlDVHelper.GetString(row, "SendAddress"),
                SendMobile = MySqlDVHelper.GetString(row, "SendMobile"),
                SendName = MySqlDVHelper.GetString(row, "SendName"),
                IsDemo=MySqlDVHelper.GetBoolean(row,"IsDemo",false),


            };
            return trade;
        }
        /// <summary>
        /// 将数据库记录中的信息转成实体对象
        /// </summary>
        /// <returns></returns>
        private HistoryTrade ConvertReaderToEntity(DbDataReader reader)
        {
            // Same mapping as ConvertDataRowToEntity, but it reads the reader's current row, so
            // the caller must already have called Read and got true. UrgentDeliveryTime is read
            // directly here with no column-presence check. The result set must contain that
            // column, and a DBNull value maps to null. The enum columns are unboxed by direct
            // casts, as in the DataRow version.
            var trade = new HistoryTrade
            {
                TradeId = Convert.ToInt64(reader["TradeId"]),
                ShopId = Convert.ToInt32(reader["ShopId"]),
                TradeNo = reader["TradeNo"].ToString(),
                PayTime = Convert.ToDateTime((reader["PayTime"] ?? "1900-01-01")),
                ComplateTime = Convert.ToDateTime((reader["ComplateTime"] ?? "1900-01-01")),
                CreatedTime = Convert.ToDateTime((reader["CreatedTime"] ?? "1900-01-01")),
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
                ConsignTime = Convert.ToDateTime((reader["ConsignTime"] ?? "1900-01-01")),
                LastUpdateTime = Convert.ToDateTime((reader["LastUpdateTime"] ?? "1900-01-01")),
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
                //加急字段
                IsUrgentDelivery = MySqlDVHelper.GetBoolean(reader, "IsUrgentDelivery", false),
                UrgentDeliveryReason = MySqlDVHelper.GetString(reader, "UrgentDeliveryReason"),
                UrgentDeliveryRequestId = MySqlDVHelper.GetString(reader, "UrgentDeliveryRequestId"),
                UrgentDeliveryTime = reader["UrgentDeliveryTime"] != DBNull.Value ? Convert.ToDateTime(reader["UrgentDeliveryTime"]) : (DateTime?)null,
                //退款相关
                BuyerRecvRefund = Convert.ToDouble(reader["BuyerRecvRefund"]),
                SellerRecvRefund = Convert.ToDouble(reader["SellerRecvRefund"]),
                TotalCash = Convert.ToDouble(reader["TotalCash"]),
                PayFeePoint = Convert.ToDouble(reader["PayFeePoint"]),
                ReceiverCity = reader["ReceiverCity"].ToString(),
                ReceiverDistrict = reader["ReceiverDistrict"].ToString(),
                ReceiverState = reader["ReceiverState"].ToString(),
                PrintNo = reader["PrintNo"].ToString(),
                RefundStatus = (RefundType)reader["RefundStatus"],
                DlyBillStatus = (StatusEnum)reader["DlyBillStatus"],
                ShipBillStatus = (StatusEnum)reader["ShipBillStatus"],
                IsError = MySqlDVHelper.GetBoolean(reader, "IsError", false),
                ErrorMessage = MySqlDVHelper.GetString(reader, "ErrorMessage"),
                StateDesc = MySqlDVHelper.GetString(reader, "StateDesc"),
                TradeTypeDesc = MySqlDVHelper.GetString(reader, "TradeTypeDesc"),
                GoodsSellCode = MySqlDVHelper.GetString(reader, "GoodsSellCode"),//商家编码           
                GoodsAttr = MySqlDVHelper.GetString(reader, "GoodsAttr"),
                ShopType = (ShopType)reader["ShopType"],
                IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false),
                ShipStatus = (ShipStatusEnum)reader["ShipStatus"],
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
                OrderSource = MySqlDVHelper.GetString(reader, "OrderSource"),
                TradeLabel = MySqlDVHelper.GetString(reader, "TradeLabel"),
                ProvinceId = MySqlDVHelper.GetInt64(reader, "ProvinceId"),
                CityId = MySqlDVHelper.GetInt64(reader, "CityId"),
                CountyId = MySqlDVHelper.GetInt64(reader, "CountyId"),
                ThreePlTiming = MySqlDVHelper.GetBoolean(reader, "ThreePlTiming", false),//加速达
                SendState = MySqlDVHelper.GetString(reader, "SendState"),
                SendCity = MySqlDVHelper.GetString(reader, "SendCity"),
                SendDistrict = MySqlDVHelper.GetString(reader, "SendDistrict"),
                SendAddress = MySqlDVHelper.GetString(reader, "SendAddress"),
                SendName = MySqlDVHelper.GetString(reader, "SendName"),
                SendMobile = MySqlDVHelper.GetString(reader, "SendMobile"),
                IsDemo = MySqlDVHelper.GetBoolean(reader, "IsDemo", false),

            };
            return trade;
        }
        #endregion

        #region 删除交易
        /// <summary>
        /// 删除交易
        /// </summary>
        /// <returns></returns> 
        public bool RemoveTrades(string tradeIds)
        {
            // The list is normalized once and the same numeric text is reused in all three
            // deletes. A bad id therefore throws before anything is removed.
            tradeIds = ToIdList(tradeIds);
            var commandText = string.Format(" DELETE from `historytrade` where `TradeId` in ({0})", tradeIds);
           // The delete from `historytrade` runs first. The `order` rows and `tradeattr` rows are
           // removed only when that first call returns true. The method's result reflects only the
           // first delete; the return values of the two follow-up calls are not inspected.
           var tradeDel = DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text);
           if (tradeDel)
               DBHelperFactory.DbHelper.ExecuteNonQuery(string.Format(" DELETE from `order` where `TradeId` in ({0})", tradeIds),CommandType.Text);
           if (tradeDel)
           {
               // DeleteTradeAttrs matches the list against the `tradeattr` TradeNo column, so here
               // TradeId values are compared with that table's TradeNo. It runs the
               // already-normalized list through ToIdList again, which leaves it unchanged.
               DeleteTradeAttrs(tradeIds);
           }
           return tradeDel;
        }

        /// <summary>
        /// 更新订单禁用启用状态
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="isDelete"></param>
        /// <returns></returns>
        public bool UpdateTradeEnable(string tradeId, bool isDelete)
        {
            // Sets the IsDelete flag instead of removing rows: true writes 1 and false writes 0,
            // for every id in the list after ToIdList. GetTrades(int shopId) hides flagged rows.
            // The filter-based readers see them unless the caller's filter excludes `isDelete`.
            var commandText = string.Format(" update `historytrade` set `IsDelete`={1} where `TradeId` in ({0})", ToIdList(tradeId),isDelete?1:0);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text);
        }
        #endregion

        #region 查询交易
        /// <summary>
        /// 获取交易的List
        /// </summary>
        /// <returns></returns>
        public List<string> GetTradesForFilter(string filter)
        {
            // This is the pattern shared by every filter reader. If the filter text contains the
            // lowercase substring "where" anywhere (an ordinal, case-sensitive check), it is used
            // as is; otherwise "where" is put in front. For example, "ShopId=5" becomes "...
            // historytrade where ShopId=5". An uppercase "WHERE ShopId=5" does not match the check
            // and gets a second keyword. A null filter throws NullReferenceException on Contains.
            var commandText = string.Format(" select TradeNo from historytrade {0} {1}", filter.Contains("where")?"":"where",filter);
            // The using block disposes the DataTable after the numbers are copied out. When no row
            // matches, an empty list comes back.
            using (var dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(commandText, CommandType.Text))
            {
                var traderno = new List<string>();
                if (dt.Rows.Count <= 0) return traderno;
                // Each TradeNo cell is converted with ToString, so a DBNull cell becomes an empty
                // string in the list rather than being skipped.
                traderno.AddRange(from DataRow row in dt.Rows select row["TradeNo"].ToString());
                return traderno;
            }
 
        }
        /// <summary>
        /// 获取指定交易
        /// </summary>
        /// <returns></returns>
        public  HistoryTrade GetTrade(string tradeNo)
        {
            // Looks up a trade by number alone, across all shops. With `limit 1` and no ORDER BY,
            // if two shops share a number the server decides which row is returned. Use the shopId
            // overload when the shop is known.
            const string commandText = " select * from historytrade where  tradeNo=@TradeNo limit 1";
            var parameters = new[]
            {
                new MySqlParameter("@TradeNo",MySqlDbType.VarChar,150){Value = tradeNo}
            };
            var reader = DBHelperFactory.DbHelper.ExcuteReader(commandText, CommandType.Text, parameters);
            HistoryTrade trade = null;
            // The result stays null when no row matches; callers must check for null before using
            // it.
            if (reader.Read())
            {
                trade = ConvertReaderToEntity(reader);
            }
            // Close runs only on the normal path. The reader is not inside a using block here,
            // unlike in GetTradeAttr.
            reader.Close();
            return trade;
        }

        /// <summary>
        /// 获取指定交易
        /// </summary>
        /// <returns></returns>
        public HistoryTrade GetTrade(int shopId,string tradeNo)
        {
            // Matches on both shop and number, with no limit. Only the first row read is mapped;
            // any further matching rows are left unread and discarded when the reader closes. When
            // nothing matches, the method returns null.
            const string commandText = " select * from historytrade where  shopId=@ShopId and tradeNo=@TradeNo  ";
            var parameters = new[]
            {
                new MySqlParameter("@TradeNo",MySqlDbType.VarChar,150){Value = tradeNo},
                new MySqlParameter("@ShopId",MySqlDbType.Int32){Value = shopId}
            };
            var reader = DBHelperFactory.DbHelper.ExcuteReader(commandText, CommandType.Text, parameters);
            HistoryTrade trade = null;
            if (reader.Read())
            {
                trade = ConvertReaderToEntity(reader);
            }
            reader.Close();
            return trade;
        }

        /// <summary>
        /// 获取交易的List
        /// </summary>
        /// <returns></returns>
        public List<HistoryTrade> GetTrades(string filter)
        {
            // Uses the same where-insertion rule as GetTradesForFilter, but selects whole rows and
            // maps each through ConvertDataRowToEntity. The select therefore has to return every
            // column that mapper reads without a presence check.
            var commandText = string.Format(" select * from historytrade {0} {1}", filter.Contains("where") ? "" : "where", filter);
             using (var dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(commandText, CommandType.Text))
             {
                 var trades = new List<HistoryTrade>();
                 if (dt.Rows.Count <= 0) return trades;

                 trades.AddRange(from DataRow row in dt.Rows select ConvertDataRowToEntity(row));
                 return trades;
             }
        }

        /// <summary>
        /// 查询交易统计金额
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public double GetTradesForPrice(string filter)
        {
            // SUM over zero matching rows, or over only-NULL values, gives SQL NULL, which arrives
            // as DBNull; the method then returns 0. Otherwise the sum is converted to double. The
            // filter follows the same where-insertion rule as the other filter readers.
            var commandText = string.Format(" select sum(SellerRecvRefund) from historytrade {0} {1}", filter.Contains("where") ? "" : "where", filter);
            if (DBHelperFactory.DbHelper.ExecuteScalar(commandText, CommandType.Text) != DBNull.Value)
            {
                return Convert.ToDouble(DBHelperFactory.DbHelper.ExecuteScalar(commandText, CommandType.Text));
            }
            return 0;
        }

        /// <summary>
        /// 查询交易记录数量
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetTradeCount(string filter)
        {
            // count(0) counts every matching row, including those whose IsDelete flag is set,
            // unless the filter excludes them. The filter is handled like the other filter
            // readers.
            var commandText = string.Format(" select  count(0) from historytrade {0} {1}", filter.Contains("where") ? "" : "where", filter);
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(commandText, CommandType.Text));
        }

        /// <summary>
        /// Returns every trade of one shop that is not soft-deleted. The isDelete=0 condition is
        /// what makes UpdateTradeEnable's flag hide a trade from this list. An empty list comes
        /// back when the shop has none.
        /// </summary>
        public List<HistoryTrade> GetTrades(int shopId)
        {
            var trades = new List<HistoryTrade>();
            // This parameter is built from the value alone, with no explicit MySqlDbType, so the
            // connector infers its type from the int.
            var parameter = new MySqlParameter("@ShopId", shopId);
            var dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(" select * from historytrade where  shopId=@ShopId and isDelete=0", CommandType.Text, new[] { parameter });
            if (dt.Rows.Count <= 0) return trades;

            trades.AddRange(from DataRow row in dt.Rows select ConvertDataRowToEntity(row));
            return trades;
        }
        #endregion

        /// <summary>
        ///  更新或者插入
        /// </summary>
        /// <returns></returns>
        public bool Save(HistoryTrade entity)
        {
            // Save overwrites nearly every column of an existing row from the entity. Any property
            // the caller did not load or set is written back as its current value, or as "" for
            // the coalesced strings, so pass a fully populated trade, typically one obtained from
            // GetTrade or GetTrades. It never inserts; use Add for new rows.
            var parameters = new[]
            {
                new MySqlParameter("@TradeNo",MySqlDbType.VarChar,150){Value = entity.TradeNo},
                new MySqlParameter("@PayTime",MySqlDbType.DateTime){Value = entity.PayTime},
                new MySqlParameter("@ComplateTime",MySqlDbType.DateTime){Value = entity.ComplateTime},
                new MySqlParameter("@CreatedTime",MySqlDbType.DateTime){Value = entity.CreatedTime},
                new MySqlParameter("@BuyerIdent",MySqlDbType.VarChar,50){Value = entity.BuyerIdent},
                new MySqlParameter("@BuyerName",MySqlDbType.VarChar,50){Value = entity.BuyerName??""},
                new MySqlParameter("@BuyerRemark",MySqlDbType.VarChar,1000){Value = entity.BuyerRemark??""},
                new MySqlParameter("@ReceiverAddress",MySqlDbType.VarChar,500){Value = entity.ReceiverAddress},
                new MySqlParameter("@ReceiverMobile",MySqlDbType.VarChar,80){Value = entity.ReceiverMobile??""},
                new MySqlParameter("@ReceiverName",MySqlDbType.VarChar,50){Value = entity.ReceiverName??""},
                new MySqlParameter("@ReceiverPhone",MySqlDbType.VarChar,50){Value = entity.ReceiverPhone??""},
                new MySqlParameter("@ReceiverZip",MySqlDbType.VarChar,50){Value = entity.ReceiverZip??""},
                new MySqlParameter("@Title",MySqlDbType.VarChar,255){Value = entity.Title??""},
                new MySqlParameter("@PayFeeTotal",MySqlDbType.Float){Value = entity.PayFeeTotal},
                new MySqlParameter("@DiscountFee",MySqlDbType.Float){Value = entity.DiscountFee},
                new MySqlParameter("@GoodsMoney",MySqlDbType.Float){Value = entity.GoodsMoney},
                new MySqlParameter("@GoodsAmount",MySqlDbType.Int32){Value = entity.GoodsAmount},
                new MySqlParameter("@ConsignTime",MySqlDbType.DateTime){Value = entity.ConsignTime},
                new MySqlParameter("@LastUpdateTime",MySqlDbType.DateTime){Value = entity.LastUpdateTime},
                new MySqlParameter("@State",MySqlDbType.VarChar,100){Value = entity.State??""},
                new MySqlParameter("@TradeType",MySqlDbType.VarChar,50){Value = entity.TradeType??""},
                new MySqlParameter("@OrderNumbers",MySqlDbType.Int32){Value = entity.OrderNumbers},
                new MySqlParameter("@TradeMemo",MySqlDbType.VarChar,255){Value = entity.TradeMemo??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = entity.DlyBillNo},
                new MySqlParameter("@TotalPostFee",MySqlDbType.Float){Value = entity.TotalPostFee},
                new MySqlParameter("@PostFee",MySqlDbType.Float){Value = entity.PostFee},
                new MySqlParameter("@TransportType",MySqlDbType.VarChar,100){Value = entity.TransportType},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value = entity.Logistics??""},
                new MySqlParameter("@Memo1",MySqlDbType.VarChar,255){Value = entity.Memo1??""},
                new MySqlParameter("@Memo2",MySqlDbType.VarChar,255){Value = entity.Memo2??""},
                new MySqlParameter("@SellerRemark",MySqlDbType.VarChar,1000){Value = entity.SellerRemark},
                new MySqlParameter("@ExpressMemo",MySqlDbType.VarChar,255){Value = entity.ExpressMemo??""},
                new MySqlParameter("@BuyerRecvRefund",MySqlDbType.Float){Value = entity.BuyerRecvRefund},
                new MySqlParameter("@SellerRecvRefund",MySqlDbType.Float){Value = entity.SellerRecvRefund},
                new MySqlParameter("@TotalCash",MySqlDbType.Float){Value = entity.TotalCash},
                new MySqlParameter("@PayFeePoint",MySqlDbType.Float){Value = entity.PayFeePoint},
                new MySqlParameter("@ReceiverCity",MySqlDbType.VarChar,50){Value = entity.ReceiverCity??""},
                new MySqlParameter("@ReceiverDistrict",MySqlDbType.VarChar,50){Value = entity.ReceiverDistrict??""},
                new MySqlParameter("@ReceiverState",MySqlDbType.VarChar,50){Value = entity.ReceiverState??""},
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,20){Value = entity.PrintNo},
                new MySqlParameter("@RefundStatus",MySqlDbType.Int32){Value = entity.RefundStatus},
                new MySqlParameter("@DlyBillStatus",MySqlDbType.Int32){Value = (int)entity.DlyBillStatus},
                new MySqlParameter("@ShipBillStatus",MySqlDbType.Int32){Value = (int)entity.ShipBillStatus},
                new MySqlParameter("@IsError",MySqlDbType.Bit){Value = entity.IsError},
                new MySqlParameter("@ErrorMessage",MySqlDbType.VarChar,200){Value = entity.ErrorMessage??""},
                new MySqlParameter("@StateDesc",MySqlDbType.VarChar,200){Value = entity.StateDesc??""},
                new MySqlParameter("@ShipStatus",MySqlDbType.Int32){Value = (int)entity.ShipStatus},//签名
                new MySqlParameter("@TradeTypeDesc",MySqlDbType.VarChar,100){Value = entity.TradeTypeDesc??""},
                new MySqlParameter("@GoodsAttr",MySqlDbType.VarChar,300){Value = entity.GoodsAttr??""},
                new MySqlParameter("@GoodsSellCode",MySqlDbType.VarChar,200){Value = entity.GoodsSellCode??""},
                new MySqlParameter("@ShopType",MySqlDbType.Int32){Value = (int)entity.ShopType},
                new MySqlParameter("@IsDelete",MySqlDbType.Bit){Value = entity.IsDelete},
                new MySqlParameter("@TradeStatus",MySqlDbType.Int32){Value = entity.TradeStatus},
                new MySqlParameter("@CpCode",MySqlDbType.VarChar,50){Value = entity.CpCode??""},
                new MySqlParameter("@RouteCode",MySqlDbType.VarChar,50){Value = entity.RouteCode??""},
                new MySqlParameter("@ShippingBranchName",MySqlDbType.VarChar,50){Value = entity.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition",MySqlDbType.VarChar,50){Value = entity.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode",MySqlDbType.VarChar,50){Value = entity.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName",MySqlDbType.VarChar,50){Value = entity.PackageCenterName??""},
                new MySqlParameter("@CodeValue",MySqlDbType.VarChar,50){Value = entity.CodeValue??""},
                new MySqlParameter("@CodeTitle",MySqlDbType.VarChar,50){Value = entity.CodeTitle??""},
                new MySqlParameter("@SVC_COD",MySqlDbType.VarChar,50){Value = entity.SVC_COD??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value = entity.TemplateName??""},
                new MySqlParameter("@InvoiceTemplateName",MySqlDbType.VarChar,100){Value = entity.InvoiceTemplateName??""},
                new MySqlParameter("@WuliuId",MySqlDbType.VarChar,50){Value = entity.WuliuId??""},
                new MySqlParameter("@SVCPROMISEDELIVERY",MySqlDbType.VarChar,100){Value = entity.SVCPROMISEDELIVERY??""},
                new MySqlParameter("@InvoiceContent",MySqlDbType.VarChar,300){Value = entity.InvoiceContent??""},
                new MySqlParameter("@InvoiceCode",MySqlDbType.VarChar,200){Value = entity.InvoiceCode??""},
                new MySqlParameter("@InvoiceTitle",MySqlDbType.VarChar,255){Value = entity.InvoiceTitle??""},
                new MySqlParameter("@Flag",MySqlDbType.Int32){Value = entity.Flag},
                new MySqlParameter("@OrderSource",MySqlDbType.VarChar,50){Value = entity.OrderSource??""},
                new MySqlParameter("@TradeLabel",MySqlDbType.VarChar,100){Value = entity.TradeLabel??""},
                new MySqlParameter("@ProvinceId",MySqlDbType.Int64){Value = entity.ProvinceId},
                new MySqlParameter("@CityId",MySqlDbType.Int64){Value = entity.CityId},
                new MySqlParameter("@CountyId",MySqlDbType.Int64){Value = entity.CountyId},
                new MySqlParameter("@ThreePlTiming",MySqlDbType.Bit){Value = entity.ThreePlTiming},
                new MySqlParameter("@BaseState",MySqlDbType.Int32){Value = entity.BaseState},
                new MySqlParameter("@IsUrgentDelivery",MySqlDbType.Bit){Value = entity.IsUrgentDelivery},
                new MySqlParameter("@UrgentDeliveryReason",MySqlDbType.VarChar,500){Value = entity.UrgentDeliveryReason ?? "" },
                new MySqlParameter("@UrgentDeliveryRequestId",MySqlDbType.VarChar,128){Value = entity.UrgentDeliveryRequestId ?? ""},
                new MySqlParameter("@UrgentDeliveryTime",MySqlDbType.DateTime){Value = entity.UrgentDeliveryTime??(object)DBNull.Value},
                new MySqlParameter("@SendState",MySqlDbType.VarChar,50){Value= entity.SendState??""},
                new MySqlParameter("@SendCity",MySqlDbType.VarChar,50){Value=entity.SendCity??""},
                new MySqlParameter("@SendDistrict",MySqlDbType.VarChar,50){Value=entity.SendDistrict??""},
                new MySqlParameter("@SendAddress",MySqlDbType.VarChar,500){Value= entity.SendAddress??""},
                new MySqlParameter("@SendMobile",MySqlDbType.VarChar,50){Value=entity.SendMobile??""},
                new MySqlParameter("@SendName",MySqlDbType.VarChar,500){Value=entity.SendName??""},
                new MySqlParameter("@IsDemo",MySqlDbType.Bit){Value=entity.IsDemo},

                new MySqlParameter("@ShopId",MySqlDbType.Int32){Value = entity.ShopId},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = entity.TradeId}
            };
            // The WHERE clause requires both ShopId and TradeId to match. Neither key column is in
            // the SET list, so Save cannot move a trade to another shop, and a trade whose ShopId
            // differs from the stored one matches no row. A null UrgentDeliveryTime is sent as
            // DBNull, which stores SQL NULL.
            const string commandText = " update `historytrade` set `TradeNo`=@TradeNo,`PayTime`=@PayTime,`ComplateTime`=@ComplateTime,`CreatedTime`=@CreatedTime "
                                      +",`BuyerIdent`=@BuyerIdent,`BuyerName`=@BuyerName,`BuyerRemark`=@BuyerRemark,`ReceiverAddress`=@ReceiverAddress,`ReceiverMobile`=@ReceiverMobile,`ReceiverName`=@ReceiverName,`ReceiverPhone`=@ReceiverPhone,`ReceiverZip`=@ReceiverZip,`Title`=@Title,`PayFeeTotal`=@PayFeeTotal,`DiscountFee`=@DiscountFee,`GoodsMoney`=@GoodsMoney,`GoodsAmount`=@GoodsAmount, "
                                      +"`ConsignTime`=@ConsignTime,`LastUpdateTime`=@LastUpdateTime,`State`=@State,`TradeType`=@TradeType,`OrderNumbers`=@OrderNumbers,`TradeMemo`=@TradeMemo,`DlyBillNo`=@DlyBillNo,`TotalPostFee`=@TotalPostFee,`PostFee`=@PostFee,`TransportType`=@TransportType,`Logistics`=@Logistics,`Memo1`=@Memo1,`Memo2`=@Memo2,`SellerRemark`=@SellerRemark,`ExpressMemo`=@ExpressMemo,`BuyerRecvRefund`=@BuyerRecvRefund,`SellerRecvRefund`=@SellerRecvRefund, "
                                      +"`TotalCash`=@TotalCash,`PayFeePoint`=@PayFeePoint,`ReceiverCity`=@ReceiverCity,`ReceiverDistrict`=@ReceiverDistrict,`ReceiverState`=@ReceiverState,`PrintNo`=@PrintNo,`RefundStatus`=@RefundStatus,`DlyBillStatus`=@DlyBillStatus,`ShipBillStatus`=@ShipBillStatus,`IsError`=@IsError,`ErrorMessage`=@ErrorMessage,`StateDesc`=@StateDesc,`ShipStatus`=@ShipStatus,`TradeTypeDesc`=@TradeTypeDesc,`GoodsAttr`=@GoodsAttr,`GoodsSellCode`=@GoodsSellCode,`ShopType`=@ShopType,`IsDelete`=@IsDelete,`TradeStatus`=@TradeStatus,`CpCode`=@CpCode,`RouteCode`=@RouteCode,`ShippingBranchName`=@ShippingBranchName,`MailnoPosition`=@MailnoPosition,`PackageCenterCode`=@PackageCenterCode,`PackageCenterName`=@PackageCenterName,`CodeValue`=@CodeValue,`CodeTitle`=@CodeTitle,`SVC_COD`=@SVC_COD,"
                                      + "`TemplateName`=@TemplateName,`InvoiceTemplateName`=@InvoiceTemplateName,`WuliuId`=@WuliuId,`SVCPROMISEDELIVERY`=@SVCPROMISEDELIVERY,InvoiceContent=@InvoiceContent,InvoiceCode=@InvoiceCode,InvoiceTitle=@InvoiceTitle,`Flag`=@Flag,`OrderSource`=@OrderSource,`TradeLabel`=@TradeLabel,`ProvinceId`=@ProvinceId,`CityId`=@CityId,`CountyId`=@CountyId,`ThreePlTiming`=@ThreePlTiming,`SendState`=@SendState,`SendCity`=@SendCity,`SendDistrict`=@SendDistrict,`SendAddress`=@SendAddress, `SendMobile`=@SendMobile,`SendName`=@SendName,`IsDemo`=@IsDemo,`BaseState`=@BaseState,`IsUrgentDelivery`=@IsUrgentDelivery,`UrgentDeliveryReason`=@UrgentDeliveryReason,`UrgentDeliveryRequestId`=@UrgentDeliveryRequestId,`UrgentDeliveryTime`=@UrgentDeliveryTime where `ShopId`=@ShopId and `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }
        /// <summary>
        /// 更新交易发货记录
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateDeliveryTrade(HistoryTrade trade)
        {
            // Records the shipping outcome for one TradeId: ship and trade status, state text,
            // logistics id, consign time, template, waybill number, refund status, BaseState and
            // the demo flag. Strings fall back to "", while ConsignTime is written exactly as the
            // trade holds it.
            var parameters = new[]
            {
                new MySqlParameter("@ShipStatus",MySqlDbType.Int32){Value = (int)trade.ShipStatus},
                new MySqlParameter("@State", MySqlDbType.VarChar, 100) { Value = trade.State ?? "" },
                new MySqlParameter("@TradeStatus",MySqlDbType.Int32){Value = (int)trade.TradeStatus},
                new MySqlParameter("@WuliuId",MySqlDbType.VarChar,50){Value = trade.WuliuId??""},
                new MySqlParameter("@StateDesc", MySqlDbType.VarChar, 200) { Value = trade.StateDesc ?? "" },
                new MySqlParameter("@ConsignTime", MySqlDbType.DateTime) { Value = trade.ConsignTime },
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value = trade.TemplateName??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = trade.DlyBillNo??""},
                new MySqlParameter("@RefundStatus",MySqlDbType.Int32){Value = (int)trade.RefundStatus},//退款状态
                new MySqlParameter("@BaseState",MySqlDbType.Int32){Value = (int)trade.BaseState},
                 new MySqlParameter("@IsDemo",MySqlDbType.Bit){Value = trade.IsDemo},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            const string commandText = " update `historytrade` set `ShipStatus`=@ShipStatus,`State`=@State,`TradeStatus`=@TradeStatus,`WuliuId`=@WuliuId,`StateDesc`=@StateDesc,`ConsignTime`=@ConsignTime,`TemplateName`=@TemplateName,`DlyBillNo`=@DlyBillNo,`RefundStatus`=@RefundStatus,`BaseState`=@BaseState,`IsDemo`=@IsDemo  where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 设置单据打印标志
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdatePrintStatus(HistoryTrade trade)
        {
            // Writes only the print status and Flag for one TradeId. Flag is an int and is stored
            // as given; no bits are combined with the existing value.
            var parameters = new[]
            {
                new MySqlParameter("@DlyBillStatus",MySqlDbType.Int32){Value = (int)trade.DlyBillStatus},
                new MySqlParameter("@Flag",MySqlDbType.Int32){Value = trade.Flag},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            const string commandText = " update `historytrade` set `DlyBillStatus`=@DlyBillStatus,`Flag`=@Flag  where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 配货单打印回写物流信息
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateTradeForOrdinary(HistoryTrade trade)
        {
            // Writes the waybill number, print number, logistics name, template name, carrier code
            // and print status for one TradeId. Null strings are stored as "". This leaves the
            // routing and package-center columns untouched, unlike UpdateTradeForStatus.
            var parameters = new[]
            {
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = trade.DlyBillNo??""},
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,255){Value = trade.PrintNo??""},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value = trade.Logistics??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value = trade.TemplateName??""},
                new MySqlParameter("@CpCode",MySqlDbType.VarChar,50)
                {
                    Value = trade.CpCode ?? ""
                },
                new MySqlParameter("@DlyBillStatus",MySqlDbType.VarChar,50){Value = (int)trade.DlyBillStatus},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            const string commandText = " update `historytrade` set `DlyBillNo`=@DlyBillNo,`PrintNo`=@PrintNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`CpCode`=@CpCode,`DlyBillStatus`=@DlyBillStatus  where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 绑定状态
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateTradeForStatus(HistoryTrade trade)
        {
            // Writes the full set of routing and waybill columns plus DlyBillStatus and PrintNo
            // for one TradeId. Null strings become "", so fields the caller leaves null are
            // blanked rather than kept.
            var parameters = new[]
            {
                new MySqlParameter("@RouteCode",MySqlDbType.VarChar,50){Value = trade.RouteCode??""},
                new MySqlParameter("@ShippingBranchName",MySqlDbType.VarChar,50){Value = trade.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition",MySqlDbType.VarChar,50){Value = trade.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode",MySqlDbType.VarChar,50){Value = trade.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName",MySqlDbType.VarChar,50){Value = trade.PackageCenterName??""},
                new MySqlParameter("@CodeValue",MySqlDbType.VarChar,50){Value = trade.CodeValue??""},
                new MySqlParameter("@CodeTitle",MySqlDbType.VarChar,50){Value = trade.CodeTitle??""},
                new MySqlParameter("@SVC_COD",MySqlDbType.VarChar,50){Value = trade.SVC_COD??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = trade.DlyBillNo??""},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value = trade.Logistics??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value = trade.TemplateName??""},
                new MySqlParameter("@InvoiceTemplateName",MySqlDbType.VarChar,100){Value = trade.InvoiceTemplateName??""},
                new MySqlParameter("@CpCode",MySqlDbType.VarChar,50){Value = trade.CpCode??""},
                new MySqlParameter("@DlyBillStatus",MySqlDbType.VarChar,50){Value = (int)trade.DlyBillStatus},
                new MySqlParameter("@SVCPROMISEDELIVERY", MySqlDbType.VarChar,100) { Value = trade.SVCPROMISEDELIVERY ?? "" },
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,50){Value = trade.PrintNo??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            const string commandText = " update `historytrade` set `RouteCode`=@RouteCode,`ShippingBranchName`=@ShippingBranchName,`MailnoPosition`=@MailnoPosition,`PackageCenterCode`=@PackageCenterCode,`PackageCenterName`=@PackageCenterName,`CodeValue`=@CodeValue,`CodeTitle`=@CodeTitle,`SVC_COD`=@SVC_COD,`DlyBillNo`=@DlyBillNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`InvoiceTemplateName`=@InvoiceTemplateName,`CpCode`=@CpCode,`DlyBillStatus`=@DlyBillStatus,`SVCPROMISEDELIVERY`=@SVCPROMISEDELIVERY ,`PrintNo`=@PrintNo where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 绑定物流单号
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdateDlyBillNoTrade(HistoryTrade trade)
        {
            // Covers the same routing and waybill columns as UpdateTradeForStatus, except that it
            // leaves DlyBillStatus alone and also writes SellerRemark and InvoiceContent. Both of
            // those fall back to "" when null, so a trade object without a seller remark clears
            // the stored one.
            var parameters = new[]
            {
                new MySqlParameter("@RouteCode",MySqlDbType.VarChar,50){Value = trade.RouteCode??""},
                new MySqlParameter("@ShippingBranchName",MySqlDbType.VarChar,50){Value = trade.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition",MySqlDbType.VarChar,50){Value = trade.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode",MySqlDbType.VarChar,50){Value = trade.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName",MySqlDbType.VarChar,50){Value = trade.PackageCenterName??""},
                new MySqlParameter("@CodeValue",MySqlDbType.VarChar,50){Value = trade.CodeValue??""},
                new MySqlParameter("@CodeTitle",MySqlDbType.VarChar,50){Value = trade.CodeTitle??""},
                new MySqlParameter("@SVC_COD",MySqlDbType.VarChar,50){Value = trade.SVC_COD??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = trade.DlyBillNo??""},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value = trade.Logistics??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value = trade.TemplateName??""},
                new MySqlParameter("@InvoiceTemplateName",MySqlDbType.VarChar,100){Value = trade.InvoiceTemplateName??""},
                new MySqlParameter("@CpCode",MySqlDbType.VarChar,50){Value = trade.CpCode??""},
                new MySqlParameter("@SVCPROMISEDELIVERY", MySqlDbType.VarChar,100) { Value = trade.SVCPROMISEDELIVERY ?? "" },
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,50){Value = trade.PrintNo??""},
                new MySqlParameter("@SellerRemark",MySqlDbType.VarChar,1000){Value = trade.SellerRemark??""},
                new MySqlParameter("@InvoiceContent",MySqlDbType.VarChar,300){Value = trade.InvoiceContent??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            const string commandText = " update `historytrade` set `RouteCode`=@RouteCode,`ShippingBranchName`=@ShippingBranchName,`MailnoPosition`=@MailnoPosition,`PackageCenterCode`=@PackageCenterCode,`PackageCenterName`=@PackageCenterName,`CodeValue`=@CodeValue,`CodeTitle`=@CodeTitle,`SVC_COD`=@SVC_COD,`DlyBillNo`=@DlyBillNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`InvoiceTemplateName`=@InvoiceTemplateName,`CpCode`=@CpCode,`SVCPROMISEDELIVERY`=@SVCPROMISEDELIVERY ,`PrintNo`=@PrintNo,`SellerRemark`=@SellerRemark,`InvoiceContent`=@InvoiceContent  where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }
        /// <summary>
        /// 更新打印（物流）返回的数据
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool UpdatePrintRecord(HistoryTrade trade)
        {
            var parameters = new[]
            {
                new MySqlParameter("@RouteCode",MySqlDbType.VarChar,50){Value = trade.RouteCode??""},
                new MySqlParameter("@ShippingBranchName",MySqlDbType.VarChar,50){Value = trade.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition",MySqlDbType.VarChar,50){Value = trade.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode",MySqlDbType.VarChar,50){Value = trade.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName",MySqlDbType.VarChar,50){Value = trade.PackageCenterName??""},
                new MySqlParameter("@CodeValue",MySqlDbType.VarChar,50){Value = trade.CodeValue??""},
                new MySqlParameter("@CodeTitle",MySqlDbType.VarChar,50){Value = trade.CodeTitle??""},
                new MySqlParameter("@SVC_COD",MySqlDbType.VarChar,50){Value = trade.SVC_COD??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = trade.DlyBillNo??""},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value = trade.Logistics??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value = trade.TemplateName??""},
                new MySqlParameter("@InvoiceTemplateName",MySqlDbType.VarChar,100){Value = trade.InvoiceTemplateName??""},
                new MySqlParameter("@CpCode",MySqlDbType.VarChar,50){Value = trade.CpCode??""},
                new MySqlParameter("@SVCPROMISEDELIVERY", MySqlDbType.VarChar,100) { Value = trade.SVCPROMISEDELIVERY ?? "" },
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,50){Value = trade.PrintNo??""},
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = trade.TradeId}
            };
            // The statement changes only DlyBillNo, Logistics, TemplateName, CpCode and PrintNo
            // for the given TradeId. Routing and package-center columns keep their stored values
            // after this call.
            const string commandText = " update `historytrade` set `DlyBillNo`=@DlyBillNo,`Logistics`=@Logistics,`TemplateName`=@TemplateName,`CpCode`=@CpCode,`PrintNo`=@PrintNo  where  `TradeId`=@TradeId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// Inserts a new `historytrade` row. TradeId comes from the entity, not from the database,
        /// so the caller must supply it. Exists(long) or Exists(int, string) can be used beforehand
        /// to tell whether the row is already there, and Save is the method for changing an
        /// existing row.
        /// </summary>
        public bool Add(HistoryTrade entity)
        {
            // Holding the static LockObj means that calls to Add from different threads of this
            // process run one at a time, whichever instance they go through.
            lock (LockObj)
            {
                var parameters = new[]
            {
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = entity.TradeId},
                new MySqlParameter("@ShopId",MySqlDbType.Int32){Value = entity.ShopId},
                new MySqlParameter("@TradeNo",MySqlDbType.VarChar,150){Value = entity.TradeNo},
                new MySqlParameter("@PayTime",MySqlDbType.DateTime){Value = entity.PayTime},
                new MySqlParameter("@ComplateTime",MySqlDbType.DateTime){Value = entity.ComplateTime},
                new MySqlParameter("@CreatedTime",MySqlDbType.DateTime){Value = entity.CreatedTime},
                new MySqlParameter("@BuyerIdent",MySqlDbType.VarChar,50){Value = entity.BuyerIdent??""},
                new MySqlParameter("@BuyerName",MySqlDbType.VarChar,50){Value = entity.BuyerName??""},
                new MySqlParameter("@BuyerRemark",MySqlDbType.VarChar,1000){Value = entity.BuyerRemark},
                new MySqlParameter("@ReceiverAddress",MySqlDbType.VarChar,500){Value = entity.ReceiverAddress??""},
                new MySqlParameter("@ReceiverMobile",MySqlDbType.VarChar,80){Value = entity.ReceiverMobile??""},
                new MySqlParameter("@ReceiverName",MySqlDbType.VarChar,50){Value = entity.ReceiverName??""},
                new MySqlParameter("@ReceiverPhone",MySqlDbType.VarChar,50){Value = entity.ReceiverPhone??""},
                new MySqlParameter("@ReceiverZip",MySqlDbType.VarChar,50){Value = entity.ReceiverZip??""},
                new MySqlParameter("@Title",MySqlDbType.VarChar,255){Value = entity.Title??""},
                new MySqlParameter("@PayFeeTotal",MySqlDbType.Float){Value = entity.PayFeeTotal},
                new MySqlParameter("@DiscountFee",MySqlDbType.Float){Value = entity.DiscountFee},
                new MySqlParameter("@GoodsMoney",MySqlDbType.Float){Value = entity.GoodsMoney},
                new MySqlParameter("@GoodsAmount",MySqlDbType.Int32){Value = entity.GoodsAmount},
                new MySqlParameter("@ConsignTime",MySqlDbType.DateTime){Value = entity.ConsignTime},
                new MySqlParameter("@LastUpdateTime",MySqlDbType.DateTime){Value = entity.LastUpdateTime},
                new MySqlParameter("@State",MySqlDbType.VarChar,100){Value = entity.State??""},
                new MySqlParameter("@TradeType",MySqlDbType.VarChar,50){Value = entity.TradeType??""},
                new MySqlParameter("@OrderNumbers",MySqlDbType.Int32){Value = entity.OrderNumbers},
                new MySqlParameter("@TradeMemo",MySqlDbType.VarChar,255){Value = entity.TradeMemo??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value = entity.DlyBillNo??""},
                new MySqlParameter("@TotalPostFee",MySqlDbType.Float){Value = entity.TotalPostFee},
                new MySqlParameter("@PostFee",MySqlDbType.Float){Value = entity.PostFee},
                new MySqlParameter("@TransportType",MySqlDbType.VarChar,100){Value = entity.TransportType??""},
                new MySqlParameter("@Logistics",MySqlDbType.VarChar,100){Value = entity.Logistics??""},
                new MySqlParameter("@Memo1",MySqlDbType.VarChar,255){Value = entity.Memo1??""},
                new MySqlParameter("@Memo2",MySqlDbType.VarChar,255){Value = entity.Memo2??""},
                new MySqlParameter("@SellerRemark",MySqlDbType.VarChar,1000){Value = entity.SellerRemark??""},
                new MySqlParameter("@ExpressMemo",MySqlDbType.VarChar,255){Value = entity.ExpressMemo??""},
                new MySqlParameter("@BuyerRecvRefund",MySqlDbType.Float){Value = entity.BuyerRecvRefund},
                new MySqlParameter("@SellerRecvRefund",MySqlDbType.Float){Value = entity.SellerRecvRefund},
                new MySqlParameter("@TotalCash",MySqlDbType.Float){Value = entity.TotalCash},
                new MySqlParameter("@PayFeePoint",MySqlDbType.Float){Value = entity.PayFeePoint},
                new MySqlParameter("@ReceiverCity",MySqlDbType.VarChar,50){Value = entity.ReceiverCity??""},
                new MySqlParameter("@ReceiverDistrict",MySqlDbType.VarChar,50){Value = entity.ReceiverDistrict??""},
                new MySqlParameter("@ReceiverState",MySqlDbType.VarChar,50){Value = entity.ReceiverState??""},
                new MySqlParameter("@PrintNo",MySqlDbType.VarChar,50){Value = entity.PrintNo??""},
                new MySqlParameter("@RefundStatus",MySqlDbType.Int32){Value = entity.RefundStatus},
                new MySqlParameter("@DlyBillStatus",MySqlDbType.Int32){Value = (int)entity.DlyBillStatus},
                new MySqlParameter("@ShipBillStatus",MySqlDbType.Int32){Value = entity.ShipBillStatus},
                new MySqlParameter("@IsError",MySqlDbType.Bit){Value = entity.IsError},
                new MySqlParameter("@ErrorMessage",MySqlDbType.VarChar,200){Value = entity.ErrorMessage??""},
                new MySqlParameter("@StateDesc",MySqlDbType.VarChar,200){Value = entity.StateDesc??""},
                new MySqlParameter("@ShipStatus",MySqlDbType.Int32){Value = entity.ShipStatus}, //签名
                new MySqlParameter("@TradeTypeDesc",MySqlDbType.VarChar,100){Value = entity.TradeTypeDesc??""},
                new MySqlParameter("@GoodsAttr",MySqlDbType.VarChar,300){Value = entity.GoodsAttr??""},
                new MySqlParameter("@GoodsSellCode",MySqlDbType.VarChar,200){Value = entity.GoodsSellCode??""},
                new MySqlParameter("@ShopType",MySqlDbType.Int32){Value = (int)entity.ShopType},
                new MySqlParameter("@IsDelete",MySqlDbType.Bit){Value = entity.IsDelete},
                new MySqlParameter("@TradeStatus",MySqlDbType.Int32){Value = (int)entity.TradeStatus},
                new MySqlParameter("@CpCode",MySqlDbType.VarChar,50){Value = entity.CpCode??""},
                new MySqlParameter("@RouteCode",MySqlDbType.VarChar,50){Value = entity.RouteCode??""},
                new MySqlParameter("@ShippingBranchName",MySqlDbType.VarChar,50){Value = entity.ShippingBranchName??""},
                new MySqlParameter("@MailnoPosition",MySqlDbType.VarChar,50){Value = entity.MailnoPosition??""},
                new MySqlParameter("@PackageCenterCode",MySqlDbType.VarChar,50){Value = entity.PackageCenterCode??""},
                new MySqlParameter("@PackageCenterName",MySqlDbType.VarChar,50){Value = entity.PackageCenterName??""},
                new MySqlParameter("@CodeValue",MySqlDbType.VarChar,50){Value = entity.CodeValue??""},
                new MySqlParameter("@CodeTitle",MySqlDbType.VarChar,50){Value = entity.CodeTitle??""},
                new MySqlParameter("@SVC_COD",MySqlDbType.VarChar,50){Value = entity.SVC_COD??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,50){Value = entity.TemplateName??""},
                new MySqlParameter("@InvoiceTemplateName",MySqlDbType.VarChar,100){Value = entity.InvoiceTemplateName??""},
                new MySqlParameter("@WuliuId",MySqlDbType.VarChar,50){Value = entity.WuliuId??""},
                new MySqlParameter("@BaseState",MySqlDbType.Int32){Value = entity.BaseState},
                new MySqlParameter("@SVCPROMISEDELIVERY",MySqlDbType.VarChar,100){Value = entity.SVCPROMISEDELIVERY??""},
                new MySqlParameter("@InvoiceContent",MySqlDbType.VarChar,300){Value = entity.InvoiceContent??""},
                new MySqlParameter("@InvoiceCode",MySqlDbType.VarChar,200){Value = entity.InvoiceCode??""},
                new MySqlParameter("@InvoiceTitle",MySqlDbType.VarChar,255){Value = entity.InvoiceTitle??""},
                new MySqlParameter("@Flag",MySqlDbType.Int32){Value = entity.Flag},
                new MySqlParameter("@OrderSource",MySqlDbType.VarChar,50){Value = entity.OrderSource??""},
                new MySqlParameter("@TradeLabel",MySqlDbType.VarChar,100){Value = entity.TradeLabel??""},
                new MySqlParameter("@ProvinceId",MySqlDbType.Int64){Value = entity.ProvinceId},
                new MySqlParameter("@CityId",MySqlDbType.Int64){Value = entity.CityId},
                new MySqlParameter("@CountyId",MySqlDbType.Int64){Value = entity.CountyId},
                new MySqlParameter("@ThreePlTiming",MySqlDbType.Bit){Value = entity.ThreePlTiming},
                new MySqlParameter("@SendState",MySqlDbType.VarChar,50){Value= entity.SendState??""},
                new MySqlParameter("@SendCity",MySqlDbType.VarChar,50){Value=entity.SendCity??""},
                new MySqlParameter("@SendDistrict",MySqlDbType.VarChar,50){Value=entity.SendDistrict??""},
                new MySqlParameter("@SendAddress",MySqlDbType.VarChar,500){Value= entity.SendAddress??""},
                new MySqlParameter("@SendMobile",MySqlDbType.VarChar,50){Value=entity.SendMobile??""},
                new MySqlParameter("@SendName",MySqlDbType.VarChar,500){Value=entity.SendName??""},
                new MySqlParameter("@IsDemo",MySqlDbType.Bit){Value=entity.IsDemo},
                new MySqlParameter("@IsUrgentDelivery",MySqlDbType.Bit){Value = entity.IsUrgentDelivery},
                new MySqlParameter("@UrgentDeliveryReason",MySqlDbType.VarChar,500){Value = entity.UrgentDeliveryReason ?? "" },
                new MySqlParameter("@UrgentDeliveryRequestId",MySqlDbType.VarChar,128){Value = entity.UrgentDeliveryRequestId ?? ""},
                new MySqlParameter("@UrgentDeliveryTime",MySqlDbType.DateTime){Value = entity.UrgentDeliveryTime??(object)DBNull.Value}
            };
                // The column list and the VALUES list are positional and must stay in the same
                // order; each @name must also have a matching entry in the parameter array. A null
                // UrgentDeliveryTime was turned into DBNull above, so the column is stored as SQL
                // NULL rather than a default date.
                const string commandText = " insert  into historytrade(TradeId,ShopId,TradeNo,PayTime,ComplateTime,CreatedTime,BuyerIdent,BuyerName,BuyerRemark,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,Title,PayFeeTotal,DiscountFee,GoodsMoney,GoodsAmount,ConsignTime,LastUpdateTime,State,TradeType,OrderNumbers,TradeMemo,DlyBillNo,TotalPostFee,PostFee,TransportType,Logistics,Memo1,Memo2,SellerRemark,ExpressMemo,BuyerRecvRefund,SellerRecvRefund,TotalCash,PayFeePoint,ReceiverCity,ReceiverDistrict,ReceiverState,PrintNo,RefundStatus,DlyBillStatus,ShipBillStatus,IsError,ErrorMessage,StateDesc,ShipStatus,TradeTypeDesc,GoodsAttr,GoodsSellCode,ShopType,IsDelete,TradeStatus,CpCode,`RouteCode`,`ShippingBranchName`,`MailnoPosition`,`PackageCenterCode`,`PackageCenterName`,`CodeValue`,`CodeTitle`,`SVC_COD`,`TemplateName`,`InvoiceTemplateName`,`WuliuId`,`BaseState`,`SVCPROMISEDELIVERY`,`InvoiceContent`,`InvoiceCode`,`InvoiceTitle`,`Flag`,`OrderSource`,`TradeLabel`,`ProvinceId`,`CityId`,`CountyId`,`ThreePlTiming`,`SendState`,`SendCity`,`SendDistrict`,`SendAddress`,`SendMobile`,`SendName`,`IsDemo`,`IsUrgentDelivery`,`UrgentDeliveryReason`,`UrgentDeliveryRequestId`,`UrgentDeliveryTime`)  values(@TradeId,@ShopId,@TradeNo,@PayTime,@ComplateTime,@CreatedTime,@BuyerIdent,@BuyerName,@BuyerRemark,@ReceiverAddress,@ReceiverMobile,@ReceiverName,@ReceiverPhone,@ReceiverZip,@Title,@PayFeeTotal,@DiscountFee,@GoodsMoney,@GoodsAmount,@ConsignTime,@LastUpdateTime,@State,@TradeType,@OrderNumbers,@TradeMemo,@DlyBillNo,@TotalPostFee,@PostFee,@TransportType,@Logistics,@Memo1,@Memo2,@SellerRemark,@ExpressMemo,@BuyerRecvRefund,@SellerRecvRefund,@TotalCash,@PayFeePoint,@ReceiverCity,@ReceiverDistrict,@ReceiverState,@PrintNo,@RefundStatus,@DlyBillStatus,@ShipBillStatus,@IsError,@ErrorMessage,@StateDesc,@ShipStatus,@TradeTypeDesc,@GoodsAttr,@GoodsSellCode,@ShopType,@IsDelete,@TradeStatus,@CpCode,@RouteCode,@ShippingBranchName,@MailnoPosition,@PackageCenterCode,@PackageCenterName,@CodeValue,@CodeTitle,@SVC_COD,@TemplateName,@InvoiceTemplateName,@WuliuId,@BaseState,@SVCPROMISEDELIVERY,@InvoiceContent,@InvoiceCode,@InvoiceTitle,@Flag,@OrderSource,@TradeLabel,@ProvinceId,@CityId,@CountyId,@ThreePlTiming,@SendState,@SendCity,@SendDistrict,@SendAddress,@SendMobile,@SendName,@IsDemo,@IsUrgentDelivery,@UrgentDeliveryReason,@UrgentDeliveryRequestId,@UrgentDeliveryTime);";
                return DBHelperFactory.DbHelper.ExecuteNonQuery(commandText, CommandType.Text, parameters);
            }
        }

        /// <summary>
        /// True when at least one row in that shop carries the trade number. Duplicate numbers
        /// within a shop still return true and are not reported.
        /// </summary>
        public bool Exists(int shopid, string tradeNo)
        {
            var parameters = new[]
            {
                new MySqlParameter("@ShopId",MySqlDbType.Int32){Value = shopid},
                new MySqlParameter("@TradeNo",MySqlDbType.VarChar,150){Value = tradeNo}
            };
            const string commandText = " select  count(0) from historytrade where `ShopId`=@ShopId  and `TradeNo`=@TradeNo";
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(commandText, CommandType.Text, parameters)) > 0;
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public bool Remove(HistoryTrade entity)
        {
            // Always throws; single trades are removed through RemoveTrades or hidden through
            // UpdateTradeEnable instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public HistoryTrade FindBy(long id)
        {
            // Always throws; lookups go through GetTrade by number or through Exists(long) for a
            // yes/no check.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public IEnumerable<HistoryTrade> FindAll()
        {
            // Always throws; GetTrades with a filter or with a shop id is the way to list trades.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks TradeId alone, across all shops, and returns true when the count is above zero.
        /// </summary>
        public bool Exists(long id)
        {
            const string commandText = " select  count(0) from historytrade where  `TradeId`=@TradeId";
            var parameters = new[]
            {
                new MySqlParameter("@TradeId",MySqlDbType.Int64){Value = id}
            };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(commandText, CommandType.Text, parameters)) > 0;
        }

        /// <summary>
        /// 检查订单是否有附属信息
        /// </summary>
        /// <returns></returns>
        public bool ExistsTradeAttr(long tradeNo)
        {
            // `tradeattr` is keyed by a numeric TradeNo, which is bound as Int64 here. This is a
            // different type from the string TradeNo used on `historytrade`.
            const string commandText = " select count(0) from tradeattr where  TradeNo=@TradeNo";
            var parameter = new MySqlParameter("@TradeNo", MySqlDbType.Int64, 20) { Value = tradeNo };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(commandText, CommandType.Text, new[] { parameter })) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddTradeAttr(TradeAttr model)
        {
            // Inserts one `tradeattr` row with its thirteen columns. The three string fields fall
            // back to "", while the date, flag and number fields are written as the model holds
            // them. The method does not check whether a row for that TradeNo already exists first;
            // ExistsTradeAttr is the check available for that.
            var strSql = new System.Text.StringBuilder();
            strSql.Append("insert into tradeattr(");
            strSql.Append("TradeNo,CutoffMinutes,ThreePlTiming,CollectTime,EsDate,DeliveryCps,DeliveryTime,SignTime,ErpHold,TmallDelivery,EsTime,CnService,SendTime)");
            strSql.Append(" values (");
            strSql.Append("@TradeNo,@CutoffMinutes,@ThreePlTiming,@CollectTime,@EsDate,@DeliveryCps,@DeliveryTime,@SignTime,@ErpHold,@TmallDelivery,@EsTime,@CnService,@SendTime)");
            var parameters = new[]
                {
                    new MySqlParameter("@TradeNo", MySqlDbType.Int64,20) {Value = model.TradeNo},
					new MySqlParameter("@CutoffMinutes", MySqlDbType.Int64,20) {Value = model.CutoffMinutes},
					new MySqlParameter("@ThreePlTiming", MySqlDbType.Bit) {Value = model.ThreePlTiming},
					new MySqlParameter("@CollectTime", MySqlDbType.DateTime) {Value = model.CollectTime},
					new MySqlParameter("@EsDate", MySqlDbType.DateTime) {Value = model.EsDate},
					new MySqlParameter("@DeliveryCps", MySqlDbType.VarChar,100) {Value = model.DeliveryCps??""},
					new MySqlParameter("@DeliveryTime", MySqlDbType.DateTime) {Value = model.DeliveryTime},
					new MySqlParameter("@SignTime", MySqlDbType.DateTime) {Value = model.SignTime},
					new MySqlParameter("@ErpHold", MySqlDbType.VarChar,50) {Value = model.ErpHold??""},
					new MySqlParameter("@TmallDelivery", MySqlDbType.Bit) {Value = model.TmallDelivery},
					new MySqlParameter("@EsTime", MySqlDbType.Int32,11) {Value = model.EsTime},
					new MySqlParameter("@CnService", MySqlDbType.VarChar,100) {Value = model.CnService??""},
					new MySqlParameter("@SendTime", MySqlDbType.DateTime) {Value = model.SendTime}
                    };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TradeAttr model)
        {

            // Overwrites all twelve non-key columns of the `tradeattr` row with the model's
            // TradeNo; TradeNo itself is only used to find the row. If no row has that number,
            // nothing is inserted.
            var strSql = new System.Text.StringBuilder();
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
            var parameters = new[]
                {
                    new MySqlParameter("@CutoffMinutes", MySqlDbType.Int64,20) {Value = model.CutoffMinutes},
					new MySqlParameter("@ThreePlTiming", MySqlDbType.Bit) {Value = model.ThreePlTiming},
					new MySqlParameter("@CollectTime", MySqlDbType.DateTime) {Value = model.CollectTime},
					new MySqlParameter("@EsDate", MySqlDbType.DateTime) {Value = model.EsDate},
					new MySqlParameter("@DeliveryCps", MySqlDbType.VarChar,100) {Value = model.DeliveryCps??""},
					new MySqlParameter("@DeliveryTime", MySqlDbType.DateTime) {Value = model.DeliveryTime},
					new MySqlParameter("@SignTime", MySqlDbType.DateTime) {Value = model.SignTime},
					new MySqlParameter("@ErpHold", MySqlDbType.VarChar,50) {Value = model.ErpHold??""},
					new MySqlParameter("@TmallDelivery", MySqlDbType.Bit) {Value = model.TmallDelivery},
					new MySqlParameter("@EsTime", MySqlDbType.Int32,11) {Value = model.EsTime},
					new MySqlParameter("@CnService", MySqlDbType.VarChar,100) {Value = model.CnService??""},
					new MySqlParameter("@SendTime", MySqlDbType.DateTime) {Value = model.SendTime},
					new MySqlParameter("@TradeNo", MySqlDbType.Int64,20) {Value = model.TradeNo}};
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }


        #region 质检设置

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteTradeAttrs(string  tradeNolist)
        {
            // Removes `tradeattr` rows for a whole comma-separated list. The list is normalized by
            // ToIdList, so a non-numeric entry throws before the delete runs. RemoveTrades calls
            // this with its own normalized id list.
            var strSql = new System.Text.StringBuilder();
            strSql.Append("delete from tradeattr ");
            strSql.Append(" where TradeNo in ("+ToIdList(tradeNolist)  + ")  ");
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteTradeAttr(long tradeNo)
        {

            // Deletes the single `tradeattr` row, or every row, matching one numeric TradeNo,
            // bound as an Int64 parameter.
            var strSql = new System.Text.StringBuilder();
            strSql.Append("delete from tradeattr ");
            strSql.Append(" where TradeNo=@TradeNo ");
            var parameters = new[]
            {
                new MySqlParameter("@TradeNo", MySqlDbType.Int64,20) {Value = tradeNo}          
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 根据订单号得到一个对象实体
        /// </summary>
        public TradeAttr GetTradeAttr(long  tradeNo)
        {

            // The column list is spelled out rather than using `*`, and it matches exactly the
            // names ConverterTradeAttr reads. A column added to one must be added to the other.
            var strSql = new System.Text.StringBuilder();
            strSql.Append("select TradeNo,CutoffMinutes,ThreePlTiming,CollectTime,EsDate,DeliveryCps,DeliveryTime,SignTime,ErpHold,TmallDelivery,EsTime,CnService,SendTime from tradeattr ");
            strSql.Append(" where TradeNo=@TradeNo ");
            var parameters = new[]
                {
                    new MySqlParameter("@TradeNo", MySqlDbType.Int64,20) {Value = tradeNo}};
            TradeAttr model = null;
            // The reader is wrapped in using, so it is disposed even if mapping throws. When no
            // row matches, the method returns null.
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql.ToString(), CommandType.Text, parameters))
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
        /// Maps the current reader row to a TradeAttr, reading every field through MySqlDVHelper by
        /// column name. The caller must already have advanced the reader with Read.
        /// </summary>
        private  TradeAttr ConverterTradeAttr(DbDataReader reader)
        {
            var model = new TradeAttr
            {
                TradeNo = MySqlDVHelper.GetInt64(reader, "TradeNo"),
                CutoffMinutes = MySqlDVHelper.GetInt64(reader, "CutoffMinutes"),
                ThreePlTiming = MySqlDVHelper.GetBoolean(reader, "ThreePlTiming"),
                CollectTime =  MySqlDVHelper.GetDateTime(reader, "CollectTime", DateTime.Now),
                EsDate =  MySqlDVHelper.GetDateTime(reader, "EsDate", DateTime.Now),
                DeliveryCps =  MySqlDVHelper.GetString(reader, "DeliveryCps"),
                DeliveryTime =  MySqlDVHelper.GetDateTime(reader, "DeliveryTime", DateTime.Now),
                SignTime =MySqlDVHelper.GetDateTime(reader, "SignTime", DateTime.Now),
                ErpHold = MySqlDVHelper.GetString(reader, "ErpHold"),
                TmallDelivery = MySqlDVHelper.GetBoolean(reader, "TmallDelivery"),
                EsTime = MySqlDVHelper.GetInt(reader,"EsTime"),
                CnService =  MySqlDVHelper.GetString(reader, "CnService"),
                SendTime =MySqlDVHelper.GetDateTime(reader, "SendTime", DateTime.Now)
            };
            return model;
        }
        #endregion

    }
}
