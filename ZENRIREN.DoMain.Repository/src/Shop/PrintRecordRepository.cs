/*
 * Stores and reads print records in the MySQL `PrintRecord` table through the shared
 * DBHelperFactory.DbHelper. Add assigns a time-based Int64 id under a static lock and inserts the
 * row. Revoke and delete statements work by trade number, by id or by a PrintTime cutoff. The read
 * methods are lazy iterators that map each reader row onto a PrintRecord and convert the stored
 * Int64 PrintTime back with TimeParse.ToDateTime. Several queries group rows by DlyBillNo and
 * TradeNo and expose the group size as Count, and SplitTradeIds turns comma-separated lists into
 * bound parameters for IN clauses.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using System.Data.Common;
using System.Data;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Utility;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    ///打印记录仓储
    /// </summary>
    public class PrintRecordRepository : IPrintRecordRepository
    {
        #region 静态变量

        /// <summary>
        /// Static, so one lock is shared by every instance in the process; Add holds it while it
        /// reads and advances lastId, so two threads cannot compute the same id.
        /// </summary>
        private readonly static object LockObj = new object();

        /// <summary>
        /// The last id handed out by Add in this process; guarded by LockObj.
        /// </summary>
        private static long lastId;

        #endregion

        #region 实现IPrintRecordRepository接口

        /// <summary>
        /// 删除打印记录
        /// </summary>
        /// <param name="tradeNo">订单号</param>
        /// <returns>操作结果</returns>
        public bool Remove(string tradeNo)
        {
            DbParameter[] arParams =
			{
				new MySqlParameter("@TradeNo",MySqlDbType.VarChar,255){Value=tradeNo},
			};
            // Deletes every row with this trade number, not just one; the bool is whatever the
            // helper's ExecuteNonQuery reports.
            const string sql = @" DELETE from `printrecord` where `tradeNo` = @TradeNo";
            var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, arParams);
            return flag;
        }

        /// <summary>
        /// 删除某段时间的打印记录
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <returns>操作结果</returns>
        public bool Remove(long endTime)
        {
            // endTime is formatted into the SQL text as a number. The comparison is strict, so a
            // row stamped exactly at endTime is kept. endTime must use the same unit that
            // TimeParse.ToTimeStamp writes in Add.
            string sql = string.Format(@" DELETE from `printrecord` where `PrintTime` < {0}", endTime);
            var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
            return flag;
        }

        /// <summary>
        /// 根据订单号作废打印记录

        /// </summary>
        /// <param name="tradeNo">订单号</param>
        /// <returns>操作结果</returns>
        public bool UpdatePrintRecordForIsRevoke(string tradeNo)
        {
            DbParameter[] arParams =
			{
				new MySqlParameter("@TradeNo",MySqlDbType.VarChar,255){Value=tradeNo},
			};
            // Revoking sets a flag instead of deleting, so revoked rows still show up in the read
            // methods with IsRevoke true; every row of the trade number is flagged.
            const string sql = "update `PrintRecord` set  `IsRevoke`=1  where `TradeNo`=@TradeNo ";
            var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, arParams);
            return flag;
        }

        /// <summary>
        /// 根据ID作废打印记录
        /// </summary>
        /// <param name="model">打印记录实体</param>
        /// <returns>操作结果</returns>
        public bool UpdatePrintRecordForIsRevoke(PrintRecord model)
        {
            // Only model.Id is read from the entity; a null model throws NullReferenceException
            // before any SQL runs.
            DbParameter[] arParams =
			{
				new MySqlParameter("@Id",MySqlDbType.Int64){Value=model.Id},
			};
            const string sql = "update `PrintRecord` set  `IsRevoke`=1  where `Id`=@Id ";
            var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, arParams);
            return flag;
        }

        /// <summary>
        /// 根据条件获取打印记录
        /// </summary>
        /// <param name="filter">筛选条件</param>
        /// <returns>满足条件的打印记录</returns>
        public IEnumerable<PrintRecord> GetPrintRecordsByFilter(string filter)
        {
            // The filter is appended as raw SQL text. "where" is prepended unless the filter
            // already contains that lowercase word; the check is case-sensitive, so "ShopId=3"
            // becomes "where ShopId=3" but "WHERE ShopId=3" still gets a lowercase "where" added.
            // A null filter throws NullReferenceException.
            string sql = string.Format(@" select *,COUNT(0) Count from `PrintRecord` {0} {1}", filter.Contains("where") ? "" : "where", filter);
            // Because the method uses yield, no SQL runs until the caller starts enumerating. The
            // reader stays open while the caller iterates, and if enumeration stops early,
            // disposing the enumerator still disposes the reader through using, although Close is
            // then skipped.
            using (var dr = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text))
            {
                while (dr.Read())
                {
                    var model = new PrintRecord
                    {
                        Id = MySqlDVHelper.GetInt64(dr, "Id"),
                        CpCode = MySqlDVHelper.GetString(dr, "CpCode"),
                        Corp = MySqlDVHelper.GetString(dr, "Corp"),
                        DlyBillNo = MySqlDVHelper.GetString(dr, "DlyBillNo"),
                        ReceiverAddress = MySqlDVHelper.GetString(dr, "ReceiverAddress"),
                        PrintType = MySqlDVHelper.GetString(dr, "PrintType"),
                        PrintNo = MySqlDVHelper.GetString(dr, "PrintNo"),
                        TradeNo = MySqlDVHelper.GetString(dr, "TradeNo"),
                        PrintTime = TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "PrintTime")),
                        Printer = MySqlDVHelper.GetString(dr, "Printer"),
                        TemplateName = MySqlDVHelper.GetString(dr, "TemplateName"),
                        IsRevoke = MySqlDVHelper.GetBoolean(dr, "IsRevoke", false),
                        ShopId = MySqlDVHelper.GetInt(dr, "ShopId"),
                        Count = MySqlDVHelper.GetInt(dr, "Count")
                    };
                    yield return model;
                }
                // Reached only after the last row has been read; the using block disposes the
                // reader either way.
                dr.Close();
            }

        }

        /// <summary>
        /// 根据打印时间获取打印记录
        /// </summary>
        /// <param name="startTime">开始时间戳</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mdTypes">打印类型</param>
        /// <param name="shopId">店铺编号</param>
        /// <returns>满足条件的打印记录</returns>
        public IEnumerable<PrintRecord> GetPrintRecordsByPrintTime(long startTime, long endTime, string mdTypes, int shopId)
        {
            // Print types are parsed with the same splitter as trade ids, so "'A', \"B\"" yields A
            // and B, bound as @printType0 and @printType1.
            var types = SplitTradeIds(mdTypes);
            var names = new List<string>();
            var parameters = new List<DbParameter>();
            for (int i = 0; i < types.Count; i++)
            {
                names.Add("@printType" + i);
                parameters.Add(new MySqlParameter("@printType" + i, MySqlDbType.VarChar, 50) { Value = types[i] });
            }
            // With no types the list becomes in (''), which matches only rows whose printType is
            // empty. BETWEEN includes both ends. DlyBillNo <> '' drops rows with a blank bill
            // number. Each row returned stands for one DlyBillNo/TradeNo pair, with Count holding
            // how many print rows share it, largest first.
            string sql =
                " SELECT *,COUNT(0) Count from printrecord where PrintTime BETWEEN @startTime and @endTime  and printType in (" + (names.Count > 0 ? string.Join(",", names.ToArray()) : "''") + ") and shopId =@shopId and DlyBillNo <> ''  GROUP BY DlyBillNo,TradeNo ORDER BY COUNT(0) DESC";
            // Parameters are matched by name, so adding the time and shop parameters after the
            // type parameters does not affect binding.
            parameters.AddRange(new DbParameter[]
			{
				new MySqlParameter("@startTime",MySqlDbType.Int64){Value=startTime},
				new MySqlParameter("@endTime",MySqlDbType.Int64){Value=endTime},
                new MySqlParameter("@shopId",MySqlDbType.Int32){Value=shopId},
			});
            var arParams = parameters.ToArray();
            using (var dr = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, arParams))
            {
                while (dr.Read())
                {
                    var model = new PrintRecord
                    {
                        Id = MySqlDVHelper.GetInt64(dr, "Id"),
                        CpCode = MySqlDVHelper.GetString(dr, "CpCode"),
                        Corp = MySqlDVHelper.GetString(dr, "Corp"),
                        DlyBillNo = MySqlDVHelper.GetString(dr, "DlyBillNo"),
                        ReceiverAddress = MySqlDVHelper.GetString(dr, "ReceiverAddress"),
                        PrintType = MySqlDVHelper.GetString(dr, "PrintType"),
                        PrintNo = MySqlDVHelper.GetString(dr, "PrintNo"),
                        TradeNo = MySqlDVHelper.GetString(dr, "TradeNo"),
                        PrintTime = TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "PrintTime")),
                        Printer = MySqlDVHelper.GetString(dr, "Printer"),
                        TemplateName = MySqlDVHelper.GetString(dr, "TemplateName"),
                        Count = MySqlDVHelper.GetInt(dr, "Count"),
                        IsRevoke = MySqlDVHelper.GetBoolean(dr, "IsRevoke", false),
                        ShopId = MySqlDVHelper.GetInt(dr, "ShopId")
                    };
                    yield return model;

                }
                dr.Close();
            }
        }

        /// <summary>
        /// 根据打印时间获取打印记录
        /// </summary>
        /// <param name="startTime">开始时间戳</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mdType">打印类型</param>
        /// <returns>满足条件的打印记录</returns>
        public IEnumerable<PrintRecord> GetPrintRecordsByPrintTime(long startTime, long endTime, MdType mdType)
        {
            // Unlike the other overloads, this one has no shop filter and sorts groups by
            // PrintTime, newest first. mdType.ToString() yields the enum member's name, which must
            // equal the text stored in PrintType for rows to match.
            const string sql =
                " SELECT *,COUNT(0) Count  from printrecord where PrintTime BETWEEN @startTime and @endTime  and printType=@printType  and DlyBillNo <> '' GROUP BY DlyBillNo,TradeNo  ORDER BY PrintTime DESC";
            DbParameter[] arParams =
			{
				new MySqlParameter("@startTime",MySqlDbType.Int64){Value=startTime},
				new MySqlParameter("@endTime",MySqlDbType.Int64){Value=endTime},
                new MySqlParameter("@printType",MySqlDbType.VarChar,50){Value=mdType.ToString()}
			};
            // Lazy like the other readers: the query runs on first enumeration, and the reader is
            // released when enumeration ends or the enumerator is disposed.
            using (var dr = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, arParams))
            {
                while (dr.Read())
                {
                    var model = new PrintRecord
                    {
                        Id = MySqlDVHelper.GetInt64(dr, "Id"),
                        CpCode = MySqlDVHelper.GetString(dr, "CpCode"),
                        Corp = MySqlDVHelper.GetString(dr, "Corp"),
                        DlyBillNo = MySqlDVHelper.GetString(dr, "DlyBillNo"),
                        ReceiverAddress = MySqlDVHelper.GetString(dr, "ReceiverAddress"),
                        PrintType = MySqlDVHelper.GetString(dr, "PrintType"),
                        PrintNo = MySqlDVHelper.GetString(dr, "PrintNo"),
                        TradeNo = MySqlDVHelper.GetString(dr, "TradeNo"),
                        PrintTime = TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "PrintTime")),
                        Printer = MySqlDVHelper.GetString(dr, "Printer"),
                        TemplateName = MySqlDVHelper.GetString(dr, "TemplateName"),
                        Count = MySqlDVHelper.GetInt(dr, "Count"),
                        IsRevoke = MySqlDVHelper.GetBoolean(dr, "IsRevoke", false),
                        ShopId = MySqlDVHelper.GetInt(dr, "ShopId")
                    };
                    yield return model;

                }
                dr.Close();
            }
        }

        /// <summary>
        /// 根据打印时间获取打印记录(获取店铺所属打印类型数据)
        /// </summary>
        /// <param name="startTime">开始时间戳</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mdType">打印类型</param>
        /// <param name="shopId">店铺编号</param>
        /// <returns>满足条件的打印记录</returns>
        public IEnumerable<PrintRecord> GetPrintRecordsByPrintTime(long startTime, long endTime, MdType mdType, int shopId)
        {
            // Same grouping as the overload above, but limited to one shop and ordered by group
            // size, largest first.
            const string sql =
                " SELECT *,COUNT(0) Count from printrecord where PrintTime BETWEEN @startTime and @endTime  and printType=@printType and shopId =@shopId and DlyBillNo <> ''  GROUP BY DlyBillNo,TradeNo ORDER BY COUNT(0) DESC";
            DbParameter[] arParams =
			{
				new MySqlParameter("@startTime",MySqlDbType.Int64){Value=startTime},
				new MySqlParameter("@endTime",MySqlDbType.Int64){Value=endTime},
                new MySqlParameter("@printType",MySqlDbType.VarChar,50){Value=mdType.ToString()},
                new MySqlParameter("@shopId",MySqlDbType.Int32){Value=shopId},
			};
            // Nothing executes until the returned sequence is enumerated, so a caller that never
            // iterates never queries.
            using (var dr = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, arParams))
            {
                while (dr.Read())
                {
                    var model = new PrintRecord
                    {
                        Id = MySqlDVHelper.GetInt64(dr, "Id"),
                        CpCode = MySqlDVHelper.GetString(dr, "CpCode"),
                        Corp = MySqlDVHelper.GetString(dr, "Corp"),
                        DlyBillNo = MySqlDVHelper.GetString(dr, "DlyBillNo"),
                        ReceiverAddress = MySqlDVHelper.GetString(dr, "ReceiverAddress"),
                        PrintType = MySqlDVHelper.GetString(dr, "PrintType"),
                        PrintNo = MySqlDVHelper.GetString(dr, "PrintNo"),
                        TradeNo = MySqlDVHelper.GetString(dr, "TradeNo"),
                        PrintTime = TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "PrintTime")),
                        Printer = MySqlDVHelper.GetString(dr, "Printer"),
                        TemplateName = MySqlDVHelper.GetString(dr, "TemplateName"),
                        Count = MySqlDVHelper.GetInt(dr, "Count"),
                        IsRevoke = MySqlDVHelper.GetBoolean(dr, "IsRevoke", false),
                        ShopId = MySqlDVHelper.GetInt(dr, "ShopId")
                    };
                    yield return model;
                }
                dr.Close();
            }
        }

        /// <summary>
        /// 保存打印记录
        /// </summary>
        /// <param name="entity">打印记录实体</param>
        /// <returns>操作结果</returns>
        public bool Add(PrintRecord entity)
        {
            // The lock covers id generation and the insert together, so concurrent Add calls in
            // this process run one after another.
            lock (LockObj)
            {
                // The server time formatted to milliseconds is read as a 17-digit number. If two
                // calls land in the same millisecond, or the clock goes back, the larger value
                // wins: with lastId 100 and a clock value of 100, the id is 101, so ids from this
                // process strictly increase.
                long id = Math.Max(long.Parse(TimeService.ServerTime.ToString("yyyyMMddHHmmssfff")), lastId + 1);
                // Recorded before the insert runs, so an id stays used even if the insert fails.
                lastId = id;
                // Null text fields are replaced before binding: CpCode and Corp get a fixed
                // placeholder word, and all other strings get an empty string. A null DlyBillNo is
                // therefore stored as '' and excluded by the grouped PrintTime queries.
                DbParameter[] arParams =
			{
				new MySqlParameter("@Id",MySqlDbType.Int64){Value=id},
				new MySqlParameter("@CpCode",MySqlDbType.VarChar,50){Value=(entity.CpCode??"未知")},
				new MySqlParameter("@Corp",MySqlDbType.VarChar,50){Value=(entity.Corp??"未知")},
				new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,200){Value=(entity.DlyBillNo??"")},
				new MySqlParameter("@ReceiverAddress",MySqlDbType.VarChar,255){Value=(entity.ReceiverAddress??"")},
				new MySqlParameter("@PrintType",MySqlDbType.VarChar,50){Value=(entity.PrintType??"")},
				new MySqlParameter("@PrintNo",MySqlDbType.VarChar,255){Value=(entity.PrintNo??"")},
				new MySqlParameter("@TradeNo",MySqlDbType.VarChar,255){Value=(entity.TradeNo??"")},
				new MySqlParameter("@PrintTime",MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.PrintTime)},
				new MySqlParameter("@Printer",MySqlDbType.VarChar,50){Value=(entity.Printer??"")},
				new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value=(entity.TemplateName??"")},
				new MySqlParameter("@IsRevoke",MySqlDbType.Bit){Value=entity.IsRevoke},
				new MySqlParameter("@ShopId",MySqlDbType.Int32){Value=entity.ShopId}
			};
                const string sql =
                    " insert  `PrintRecord`(`Id`,`CpCode`,`Corp`,`DlyBillNo`,`ReceiverAddress`,`PrintType`,`PrintNo`,`TradeNo`,`PrintTime`,`Printer`,`TemplateName`,`IsRevoke`,`ShopId`)  values(@Id,@CpCode,@Corp,@DlyBillNo,@ReceiverAddress,@PrintType,@PrintNo,@TradeNo,@PrintTime,@Printer,@TemplateName,@IsRevoke,@ShopId); ";
                var flag = DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, arParams);
                return flag;
            }
        }

        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="tradeids">打印记录id</param>
        /// <param name="mdType">打印类型</param>
        /// <returns>打印记录</returns>
        public Dictionary<string, int> GetPrintRecordCount(string tradeids, MdType mdType = MdType.发货单)
        {
            // Trade numbers with no matching rows get no entry, so callers must treat a missing
            // key as zero.
            var dic = new Dictionary<string, int>();
            var ids = SplitTradeIds(tradeids);
            // Returns early when no ids remain after splitting, which also avoids building an
            // empty IN () list.
            if (ids.Count == 0)
            {
                return dic;
            }
            var names = new List<string>();
            var parameters = new List<DbParameter>();
            for (int i = 0; i < ids.Count; i++)
            {
                var name = "@TradeNo" + i;
                names.Add(name);
                parameters.Add(new MySqlParameter(name, MySqlDbType.VarChar, 255) { Value = ids[i] });
            }
            parameters.Add(new MySqlParameter("@PrintType", MySqlDbType.VarChar, 50) { Value = mdType.ToString() });
            // Counts, for each listed trade number, the print rows whose PrintType is anything
            // other than mdType. With the default, rows of the 发货单 type are the ones left out.
            string sql = "select COUNT(0) Count ,TradeNo from printrecord where TradeNo in (" + string.Join(",", names.ToArray()) + ") and PrintType <> @PrintType  group by TradeNo";
            using (var dr = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, parameters.ToArray()))
            {
                while (dr.Read())
                {
                    var tradeno = MySqlDVHelper.GetString(dr, "TradeNo");
                    // Grouping by TradeNo already gives one row per trade number; the check keeps
                    // a repeated key from throwing in Dictionary.Add.
                    if (!dic.ContainsKey(tradeno))
                    {
                        dic.Add(tradeno, MySqlDVHelper.GetInt(dr, "Count"));
                    }
                }
                dr.Close();
            }
            return dic;
        }

        /// <summary>
        /// Splits a comma-separated list into trimmed items, stripping one matching pair of
        /// surrounding quotes and dropping empty items. For example, " 'A1', \"B2\",, C3 " gives
        /// A1, B2, C3, and null or "" gives an empty list.
        /// </summary>
        private static List<string> SplitTradeIds(string tradeids)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(tradeids))
            {
                return result;
            }
            foreach (var part in tradeids.Split(','))
            {
                var item = part.Trim();
                // Quotes are stripped only when the same quote character is at both ends and the
                // item has at least two characters, so a lone ' is kept as is and 'A" is not
                // changed.
                if (item.Length >= 2 && ((item[0] == '\'' && item[item.Length - 1] == '\'') || (item[0] == '"' && item[item.Length - 1] == '"')))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                // Items that are empty after trimming or unquoting, such as '' or a blank between
                // two commas, are skipped.
                if (item.Length > 0)
                {
                    result.Add(item);
                }
            }
            return result;
        }


        /// <summary>
        /// 根据条件获取符合要求的打印记录数
        /// </summary>
        /// <param name="filter">条件</param>
        /// <returns>符合要求的打印记录数</returns>
        public int GetPrintRecordCountByFilter(string filter)
        {
            // Uses the same prepend rule as GetPrintRecordsByFilter: "where" is added unless the
            // filter contains the lowercase word, and a null filter throws.
            string sql = string.Format(@" select COUNT(0) Count from `PrintRecord` {0} {1}", filter.Contains("where") ? "" : "where", filter);
            // The single scalar from COUNT(0) is converted to Int32.
            var count = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, CommandType.Text));
            return count;
        }

        /// <summary>
        /// 根据订单ID获取打印记录
        /// </summary>
        /// <param name="tradeNo">订单ID</param>
        /// <returns>满足订单ID的打印记录</returns>
        public IEnumerable<PrintRecord> GetPrintRecordsByTradeNo(string tradeNo)
        {
            // This query does not select a Count column, so the Count of each returned record
            // keeps its default value.
            const string sql = " select  *  from  `PrintRecord` where tradeNo=@tradeNo";
            DbParameter[] arParams =
			{
				new MySqlParameter("@tradeNo",MySqlDbType.VarChar,255){Value=tradeNo},
			};
            // Lazy as well: the lookup runs when the caller first enumerates the result, not when
            // this method is called.
            using (var dr = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, arParams))
            {
                while (dr.Read())
                {
                    var model = new PrintRecord
                    {
                        Id = MySqlDVHelper.GetInt64(dr, "Id"),
                        CpCode = MySqlDVHelper.GetString(dr, "CpCode"),
                        Corp = MySqlDVHelper.GetString(dr, "Corp"),
                        DlyBillNo = MySqlDVHelper.GetString(dr, "DlyBillNo"),
                        ReceiverAddress = MySqlDVHelper.GetString(dr, "ReceiverAddress"),
                        PrintType = MySqlDVHelper.GetString(dr, "PrintType"),
                        PrintNo = MySqlDVHelper.GetString(dr, "PrintNo"),
                        TradeNo = MySqlDVHelper.GetString(dr, "TradeNo"),
                        PrintTime = TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "PrintTime")),
                        Printer = MySqlDVHelper.GetString(dr, "Printer"),
                        TemplateName = MySqlDVHelper.GetString(dr, "TemplateName"),
                        IsRevoke = MySqlDVHelper.GetBoolean(dr, "IsRevoke", false),
                        ShopId = MySqlDVHelper.GetInt(dr, "ShopId")
                    };
                    yield return model;

                }
                dr.Close();
            }
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public bool Save(PrintRecord entity)
        {
            // The generic repository members in this block all throw; callers must use the
            // specific Add, Remove and Get methods above.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public bool Remove(PrintRecord entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public PrintRecord FindBy(long id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public IEnumerable<PrintRecord> FindAll()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持
        /// </summary>
        public bool Exists(long id)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
