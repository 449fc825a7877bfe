/*
 * Maps rows of the MySQL `order` table to and from `Order` objects, sending every statement
 * through `DBHelperFactory.DbHelper`. Rows are addressed in one of two ways: by the numeric
 * `OrderId`, or by the pair of `TradeId` and `OrderNo`. The read paths copy the same columns into
 * an `Order` in three places, one from a `DataRow` and two from a data reader, and put a
 * placeholder picture path in place of a blank `GoodsPicUrl`. `Add` writes the generated key back
 * into the entity it was given, while `Save` updates the row matched by `TradeId` and `OrderNo`.
 * The single-id lookups and the paged listing throw `NotSupportedException`, so callers must use
 * the trade-based overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// The class has no fields, so an instance carries no state between calls, and each method
    /// builds its own SQL text and parameter array before handing them to the shared helper.
    /// </summary>
    public class OrderRepository : IOrderRepository
    {
        /// <summary>
        /// Deletes by `OrderId` alone, formatting the id straight into the SQL text rather than
        /// binding it; the helper's bool result is passed back unchanged.
        /// </summary>
        public bool Remove(Model.Shop.Order entity)
        {
            string sql = String.Format(" DELETE from `order` where `OrderId` = {0}", entity.OrderId);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
        }

        /// <summary>
        /// Both `OrderNo` and `TradeId` must match, so a row is removed only when the order number
        /// belongs to that trade. Note that the arguments come in the order `orderNo`, `tradeId`,
        /// the reverse of `Exists` and `FindBy`.
        /// </summary>
        public bool Remove(string orderNo, long tradeId)
        {
            string sql = String.Format("DELETE from `order` where `OrderNo` = @OrderNo and  TradeId =@TradeId ");
            DbParameter[] paras = 
            { 
                new MySqlParameter("@OrderNo",MySqlDbType.VarChar,100){ Value=orderNo}, 
                new MySqlParameter("@TradeId",MySqlDbType.Int64){ Value=tradeId},
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
        }

        /// <summary>
        /// The caller supplies the whole WHERE condition as text, and it is appended as-is after
        /// `where`. Only the new name is bound as a parameter, so every row the condition matches
        /// gets the same `ItemName`.
        /// </summary>
        public bool UpdateItemName(string filter,string itemName)
        {
            string sql = String.Format(" update `order` set `ItemName`=@ItemName  where "+filter);
            DbParameter[] paras = 
            { 
                new MySqlParameter("@ItemName",MySqlDbType.VarChar,255){ Value=itemName}, 
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
        }

        /// <summary>
        /// Changes only `ItemName` on the row whose `OrderId` equals the entity's; no other column
        /// of the entity is written.
        /// </summary>
        public bool UpdateItemName(Model.Shop.Order order)
        {
            string sql = String.Format(" update `order` set `ItemName`=@ItemName  where `OrderId`=@OrderId");
            DbParameter[] paras = 
            { 
                new MySqlParameter("@ItemName",MySqlDbType.VarChar,255){ Value=order.ItemName}, 
                new MySqlParameter("@OrderId",MySqlDbType.Int32){ Value=order.OrderId}, 
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
        }

        /// <summary>
        /// This lookup and the three below always throw, so a generic caller of the interface must
        /// not rely on id-based or paged access to orders.
        /// </summary>
        public bool Exists(long id)
        {
            throw new NotSupportedException();
        }

        public Model.Shop.Order FindBy(long id)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<Model.Shop.Order> FindAll()
        {
            throw new NotSupportedException();
        }

        public IEnumerable<Model.Shop.Order> FindAll(int index, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// `count(0)` counts every row matching both the trade and the order number. The scalar is
        /// converted to int, and any count of one or more yields true.
        /// </summary>
        public bool Exists(long tradeId,string orderNo)
        {
            DbParameter[] paras = 
            { 
                new MySqlParameter("@TradeId",MySqlDbType.Int64){ Value=tradeId}, 
                new MySqlParameter("@OrderNo",MySqlDbType.VarChar,100){ Value=orderNo}
            };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(" select  count(0) from `order`  where  tradeid=@TradeId and OrderNo=@OrderNo",
                CommandType.Text, paras)) > 0;
        }


        /// <summary>
        /// This is an iterator, so nothing runs until the first `MoveNext`. The query executes
        /// then, and the `DataTable` is disposed only when enumeration finishes or the enumerator
        /// is disposed. Enumerating the result twice runs the query twice.
        /// </summary>
        public IEnumerable<Model.Shop.Order> FindAll(string tradeIds)
        {
            // The comma-separated id list is rebuilt from parsed numbers before it is placed
            // inside `in (...)`, so only digit strings reach the SQL text.
            string sql = String.Format(" select * from `order`  where  tradeid in ({0})", SanitizeIdList(tradeIds));
            using (DataTable dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(sql, CommandType.Text))
            {
                foreach (DataRow row in dt.Rows)
                {
                    var order = ConvertDataRowToEntity(row);
                    yield return order;
                }
            }
        }

        /// <summary>
        /// Keeps only the entries that parse as a long and rejoins them with commas; null or empty
        /// input is returned unchanged. For example, " 12, '34',abc,007" becomes "12,34,7": the
        /// "abc" entry is dropped and "007" is renormalised by `ToString`.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            var parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long value;
                // Whitespace is trimmed first and then any leading or trailing single or double
                // quotes, so an entry like ` '34' ` parses as 34.
                if (long.TryParse(part.Trim().Trim('\'', '"'), out value))
                {
                    parts.Add(value.ToString());
                }
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Used by the `DataRow` path. `SellCode`, `Status` and `GoodsPicUrl` are read without an
        /// explicit default, while the other text columns pass "" as the default.
        /// </summary>
        private Model.Shop.Order ConvertDataRowToEntity(DataRow row)
        {
            string goodsPicUrl = MySqlDVHelper.GetString(row, "GoodsPicUrl");
            // A blank or whitespace-only picture path is swapped for the fixed placeholder image,
            // so the UI always gets a path to show.
            var order = new Model.Shop.Order()
            {
                OrderId = MySqlDVHelper.GetInt64(row, "OrderId"),
                SellCode = MySqlDVHelper.GetString(row, "SellCode"),
                AdjustPrice = MySqlDVHelper.GetDouble(row, "AdjustPrice"),
                DealCount = MySqlDVHelper.GetInt(row, "DealCount"),
                DealPrice = MySqlDVHelper.GetDouble(row, "DealPrice"),
                DiscountFee = MySqlDVHelper.GetDouble(row, "DiscountFee"),
                GoodsPicUrl = string.IsNullOrWhiteSpace(goodsPicUrl) ? "/images/未知64x64.png" : goodsPicUrl,
                Status = MySqlDVHelper.GetString(row, "Status"),
                ItemCode = MySqlDVHelper.GetString(row, "ItemCode", ""),
                ItemMeal = MySqlDVHelper.GetString(row, "ItemMeal", ""),
                ItemName = MySqlDVHelper.GetString(row, "ItemName", ""),
                OrderNo = MySqlDVHelper.GetString(row, "OrderNo", ""),
                OriginalName = MySqlDVHelper.GetString(row, "OriginalName", ""),
                RefundState = MySqlDVHelper.GetString(row, "RefundState", ""),
                RefundStateDesc = MySqlDVHelper.GetString(row, "RefundStateDesc", ""),
                StockAttr = MySqlDVHelper.GetString(row, "StockAttr", ""),
                StockCode = MySqlDVHelper.GetString(row, "StockCode", ""),
                TaobaoSkuId = MySqlDVHelper.GetString(row, "TaobaoSkuId", ""),
                DlyBillNo = MySqlDVHelper.GetString(row, "DlyBillNo", ""),
                TemplateName = MySqlDVHelper.GetString(row, "TemplateName", ""),
                TradeId = MySqlDVHelper.GetInt64(row, "TradeId"),
            };
            return order;
        }


        /// <summary>
        /// Returns null when no row matches the trade and order number. When several rows match,
        /// only the first one read is mapped. Unlike the other read paths, `ItemCode` through
        /// `StockCode` are read here without the "" default.
        /// </summary>
        public Model.Shop.Order FindBy(long tradeId, string orderNo)
        {
            DbParameter[] paras = 
            { 
                new MySqlParameter("@TradeId",MySqlDbType.Int64){ Value=tradeId}, 
                new MySqlParameter("@OrderNo",MySqlDbType.VarChar,100){ Value=orderNo}
            };
            var reader = DBHelperFactory.DbHelper.ExcuteReader(" select * from `order`  where  tradeid=@TradeId and OrderNo=@OrderNo",
                 CommandType.Text, paras);
            Model.Shop.Order order = null;
            // The reader is advanced at most once because a single `Order` is expected.
            if (reader.Read())
            {
                string goodsPicUrl = MySqlDVHelper.GetString(reader, "GoodsPicUrl");

                order = new Model.Shop.Order()
                {
                    OrderId = MySqlDVHelper.GetInt64(reader, "OrderId"),
                    SellCode = MySqlDVHelper.GetString(reader, "SellCode"),
                    AdjustPrice = MySqlDVHelper.GetDouble(reader, "AdjustPrice"),
                    DealCount = MySqlDVHelper.GetInt(reader, "DealCount"),
                    DealPrice = MySqlDVHelper.GetDouble(reader, "DealPrice"),
                    DiscountFee = MySqlDVHelper.GetDouble(reader, "DiscountFee"),
                    GoodsPicUrl = string.IsNullOrWhiteSpace(goodsPicUrl) ? "/images/未知64x64.png" : goodsPicUrl,
                    Status = MySqlDVHelper.GetString(reader, "Status"),
                    ItemCode = MySqlDVHelper.GetString(reader, "ItemCode"),
                    ItemMeal = MySqlDVHelper.GetString(reader, "ItemMeal"),
                    ItemName = MySqlDVHelper.GetString(reader, "ItemName"),
                    OrderNo = MySqlDVHelper.GetString(reader, "OrderNo"),
                    OriginalName = MySqlDVHelper.GetString(reader, "OriginalName"),
                    RefundState = MySqlDVHelper.GetString(reader, "RefundState"),
                    RefundStateDesc = MySqlDVHelper.GetString(reader, "RefundStateDesc"),
                    StockAttr = MySqlDVHelper.GetString(reader, "StockAttr"),
                    StockCode = MySqlDVHelper.GetString(reader, "StockCode"),
                    TaobaoSkuId = MySqlDVHelper.GetString(reader, "TaobaoSkuId",""),
                    DlyBillNo = MySqlDVHelper.GetString(reader, "DlyBillNo",""),
                    TemplateName = MySqlDVHelper.GetString(reader, "TemplateName",""),
                    TradeId = MySqlDVHelper.GetInt64(reader, "TradeId"),
                };

            }
            // Closing the reader after mapping releases it before the order is returned to the
            // caller.
            reader.Close();
            return order;
        }


        /// <summary>
        /// Unlike the string overload, this runs at once and materialises every order of one trade
        /// into an `ObservableCollection` before returning. An empty collection, not null, means
        /// the trade has no orders.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Model.Shop.Order> FindAll(long tradeId)
        {
            // The parameter is built from the boxed long without an explicit `MySqlDbType`, so the
            // connector infers the type from the value.
            var sqlparas = new MySqlParameter("@TradeId", tradeId);

            var reader = DBHelperFactory.DbHelper.ExcuteReader(" select * from `order`  where  tradeid=@TradeId",
                CommandType.Text, new DbParameter[] { sqlparas });
            var orderList = new System.Collections.ObjectModel.ObservableCollection<Model.Shop.Order>();
            // Each row is mapped column by column, as in `ConvertDataRowToEntity`, with "" passed
            // as the default for the optional text columns.
            while (reader.Read())
            {
                string goodsPicUrl = MySqlDVHelper.GetString(reader, "GoodsPicUrl");

                var order = new Model.Shop.Order()
                {
                    OrderId = MySqlDVHelper.GetInt64(reader, "OrderId"),
                    SellCode = MySqlDVHelper.GetString(reader, "SellCode"),
                    AdjustPrice = MySqlDVHelper.GetDouble(reader, "AdjustPrice"),
                    DealCount = MySqlDVHelper.GetInt(reader, "DealCount"),
                    DealPrice = MySqlDVHelper.GetDouble(reader, "DealPrice"),
                    DiscountFee = MySqlDVHelper.GetDouble(reader, "DiscountFee"),
                    GoodsPicUrl = string.IsNullOrWhiteSpace(goodsPicUrl) ? "/images/未知64x64.png" : goodsPicUrl,
                    Status = MySqlDVHelper.GetString(reader, "Status"),
                    ItemCode = MySqlDVHelper.GetString(reader, "ItemCode", ""),
                    ItemMeal = MySqlDVHelper.GetString(reader, "ItemMeal", ""),
                    ItemName = MySqlDVHelper.GetString(reader, "ItemName", ""),
                    OrderNo = MySqlDVHelper.GetString(reader, "OrderNo", ""),
                    OriginalName = MySqlDVHelper.GetString(reader, "OriginalName", ""),
                    RefundState = MySqlDVHelper.GetString(reader, "RefundState", ""),
                    RefundStateDesc = MySqlDVHelper.GetString(reader, "RefundStateDesc", ""),
                    StockAttr = MySqlDVHelper.GetString(reader, "StockAttr", ""),
                    StockCode = MySqlDVHelper.GetString(reader, "StockCode", ""),
                    TaobaoSkuId = MySqlDVHelper.GetString(reader, "TaobaoSkuId", ""),
                    DlyBillNo = MySqlDVHelper.GetString(reader, "DlyBillNo", ""),
                    TemplateName = MySqlDVHelper.GetString(reader, "TemplateName", ""),
                    TradeId = MySqlDVHelper.GetInt64(reader, "TradeId"),
                };
                orderList.Add(order);
            }
            // The reader is closed only after the loop has consumed every row.
            reader.Close();
            return orderList;
        }

        /// <summary>
        /// Null text properties are coalesced to "" so the insert never binds a null for them.
        /// `TradeId` and `OrderNo` are bound as given, and the float-typed price parameters carry
        /// the entity's values.
        /// </summary>
        public bool Add(Model.Shop.Order entity)
        {
            DbParameter[] paras = 
            { 
                new MySqlParameter("@TradeId",MySqlDbType.Int64){ Value=entity.TradeId},
                new MySqlParameter("@OrderNo",MySqlDbType.VarChar,100){Value=entity.OrderNo},
                new MySqlParameter("@ItemCode",MySqlDbType.VarChar,50){Value=entity.ItemCode??""},
                new MySqlParameter("@SellCode",MySqlDbType.VarChar,100){Value=entity.SellCode??""},
                new MySqlParameter("@StockCode",MySqlDbType.VarChar,100){Value=entity.StockCode??""},
                new MySqlParameter("@StockAttr",MySqlDbType.VarChar,255){Value=entity.StockAttr??""},
                new MySqlParameter("@ItemName",MySqlDbType.VarChar,255){Value=entity.ItemName??""},
                new MySqlParameter("@GoodsPicUrl",MySqlDbType.VarChar,255){Value=entity.GoodsPicUrl??""},
                new MySqlParameter("@DealPrice",MySqlDbType.Float){Value=entity.DealPrice}, 
                new MySqlParameter("@AdjustPrice",MySqlDbType.Float){Value=entity.AdjustPrice}, 
                new MySqlParameter("@DiscountFee",MySqlDbType.Float){Value=entity.DiscountFee}, 
                new MySqlParameter("@DealCount",MySqlDbType.Int32){Value=entity.DealCount}, 
                new MySqlParameter("@RefundState",MySqlDbType.VarChar,50){Value=entity.RefundState??""},
                new MySqlParameter("@RefundStateDesc",MySqlDbType.VarChar,100){Value=entity.RefundStateDesc??""},
                new MySqlParameter("@OriginalName",MySqlDbType.VarChar,255){Value=entity.OriginalName??""},
                new MySqlParameter("@ItemMeal",MySqlDbType.VarChar,255){Value=entity.ItemMeal??""},
                new MySqlParameter("@Status",MySqlDbType.VarChar,50){Value=entity.Status??""},
                 new MySqlParameter("@TaobaoSkuId",MySqlDbType.VarChar,100){Value=entity.TaobaoSkuId??""},
                 new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value=entity.DlyBillNo??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value=entity.TemplateName??""},
                
            };

            // The insert and `LAST_INSERT_ID()` run as one command text on the same connection, so
            // the id read back is the AUTO_INCREMENT value this insert produced. The `FROM ...
            // limit 1` makes the select return a single row, and `ExecuteScalar` takes its first
            // column. The result is converted to int and stored on the entity.
            entity.OrderId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(
                " insert  `order`(`TradeId`,OrderNo,`ItemCode`,`SellCode`,`StockCode`,`StockAttr`,`ItemName`,`GoodsPicUrl`,`DealPrice`,`AdjustPrice`,`DiscountFee`,`DealCount`,`RefundState`,`RefundStateDesc`,`OriginalName`,`ItemMeal`,`Status`,`TaobaoSkuId`,`DlyBillNo`,`TemplateName`)  values(@TradeId,@OrderNo,@ItemCode,@SellCode,@StockCode,@StockAttr,@ItemName,@GoodsPicUrl,@DealPrice,@AdjustPrice,@DiscountFee,@DealCount,@RefundState,@RefundStateDesc,@OriginalName,@ItemMeal,@Status,@TaobaoSkuId,@DlyBillNo,@TemplateName);  SELECT LAST_INSERT_ID() FROM  `order` limit 1;",
                 CommandType.Text, paras));
            // Success is judged by the generated id alone, so a conversion result of zero reports
            // failure even though the insert ran.
            return entity.OrderId > 0;
        }

        /// <summary>
        /// Updates every mapped column except `OrderId`, `TradeId` and `OrderNo`. The parameter set
        /// matches `Add`, including the null-to-"" coalescing.
        /// </summary>
        public bool Save(Model.Shop.Order entity)
        {
            DbParameter[] paras = 
            { 
                new MySqlParameter("@TradeId",MySqlDbType.Int64){ Value=entity.TradeId},
                new MySqlParameter("@OrderNo",MySqlDbType.VarChar,100){Value=entity.OrderNo},
                new MySqlParameter("@ItemCode",MySqlDbType.VarChar,50){Value=entity.ItemCode??""},
                new MySqlParameter("@SellCode",MySqlDbType.VarChar,100){Value=entity.SellCode??""},
                new MySqlParameter("@StockCode",MySqlDbType.VarChar,100){Value=entity.StockCode??""},
                new MySqlParameter("@StockAttr",MySqlDbType.VarChar,255){Value=entity.StockAttr??""},
                new MySqlParameter("@ItemName",MySqlDbType.VarChar,255){Value=entity.ItemName??""},
                new MySqlParameter("@GoodsPicUrl",MySqlDbType.VarChar,255){Value=entity.GoodsPicUrl??""},
                new MySqlParameter("@DealPrice",MySqlDbType.Float){Value=entity.DealPrice}, 
                new MySqlParameter("@AdjustPrice",MySqlDbType.Float){Value=entity.AdjustPrice}, 
                new MySqlParameter("@DiscountFee",MySqlDbType.Float){Value=entity.DiscountFee}, 
                new MySqlParameter("@DealCount",MySqlDbType.Int32){Value=entity.DealCount}, 
                new MySqlParameter("@RefundState",MySqlDbType.VarChar,50){Value=entity.RefundState??""},
                new MySqlParameter("@RefundStateDesc",MySqlDbType.VarChar,100){Value=entity.RefundStateDesc??""},
                new MySqlParameter("@OriginalName",MySqlDbType.VarChar,255){Value=entity.OriginalName??""},
                new MySqlParameter("@ItemMeal",MySqlDbType.VarChar,255){Value=entity.ItemMeal??""},
                new MySqlParameter("@Status",MySqlDbType.VarChar,50){Value=entity.Status??""},
                new MySqlParameter("@TaobaoSkuId",MySqlDbType.VarChar,100){Value=entity.TaobaoSkuId??""},
                new MySqlParameter("@DlyBillNo",MySqlDbType.VarChar,255){Value=entity.DlyBillNo??""},
                new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value=entity.TemplateName??""},
            };

            // The row is located by `TradeId` and `OrderNo`, not `OrderId`, so the entity's
            // `OrderId` may be unset. Those two key columns are only matched and never rewritten,
            // so changing them on the entity redirects the update to a different row instead of
            // renaming this one.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(
                "update `order` set  `ItemCode`=@ItemCode,`SellCode`=@SellCode,`StockCode`=@StockCode,`StockAttr`=@StockAttr,`ItemName`=@ItemName,`GoodsPicUrl`=@GoodsPicUrl,`DealPrice`=@DealPrice,`AdjustPrice`=@AdjustPrice,`DiscountFee`=@DiscountFee,`DealCount`=@DealCount,`RefundState`=@RefundState,`RefundStateDesc`=@RefundStateDesc,`OriginalName`=@OriginalName,`ItemMeal`=@ItemMeal,`Status`=@Status,`TaobaoSkuId`=@TaobaoSkuId,`DlyBillNo`=@DlyBillNo,`TemplateName`=@TemplateName where `TradeId`=@TradeId and `OrderNo`=@OrderNo",
                CommandType.Text, paras);
        }

    }

}
