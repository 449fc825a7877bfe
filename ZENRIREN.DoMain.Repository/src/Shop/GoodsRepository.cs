/*
 * Stores and loads shop goods and their images in the MySQL tables `goods` and `images` through
 * the shared DBHelperFactory.DbHelper. Most statements bind MySqlParameter arrays, while the
 * filter queries and id-list queries build their SQL text directly. Rows arrive either through a
 * DbDataReader or a DataTable. Both paths go through a ConvertGoods overload that maps the columns
 * to a Goods and then calls GetImages to attach the images whose wareId equals the goods' ItemCode
 * parsed as a number. Times are kept as Int64 columns, converted with ToDateTime when read and
 * with ToTimeStamp when written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;
using MySql.Data.MySqlClient;
using ZENRIREN.Utility;
namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// Holds no fields, and every method issues its own command through DBHelperFactory.DbHelper,
    /// so an instance carries no state from one call to the next.
    /// </summary>
    public class GoodsRepository : IGoodsRepository
    {
        /// <summary>
        /// Inserts one image row using the ImageId the caller supplies instead of a generated one.
        /// A null ImageUrl or ColorId is stored as an empty string, and the method returns the
        /// helper's bool result for the statement.
        /// </summary>
        public bool AddImage(Image image)
        {
            #region SQL
            DbParameter[] parameters ={
                                          new MySqlParameter("@ImageId",MySqlDbType.Int64){Value = image.ImageId},
                                          new MySqlParameter("@WareId",MySqlDbType.Int64){Value =image.WareId},
                                          new MySqlParameter("@ImageUrl",MySqlDbType.VarChar,500){Value =image.ImageUrl??""},
                                          new MySqlParameter("@ColorId",MySqlDbType.VarChar,50){Value =image.ColorId??""},
                                          new MySqlParameter("@ImageIndex",MySqlDbType.Int32){Value =image.ImageIndex}
                                      };
            const string strSql = @" insert  `images`(`imageId`,`wareId`,`imageUrl`,`colorId`,`imageIndex`)values(@ImageId,@WareId,@ImageUrl,@ColorId,@ImageIndex); ";
            #endregion
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text, parameters);
        }

        /// <summary>
        /// Looks up an image by the pair imageId and wareId and maps only the first row read. When
        /// no row matches, the method returns null.
        /// </summary>
        public Image GetImage(long imageId, long wareId)
        {
            #region SQL

            const string strSql = @"select * from `images` where imageId=@ImageId and wareId=@WareId";
            #endregion
            DbParameter[] parameters ={
                                          new MySqlParameter("@ImageId",MySqlDbType.Int64){Value=imageId},
                                          new MySqlParameter("@WareId",MySqlDbType.Int64){Value=wareId}
                                      };
            var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql, CommandType.Text, parameters);
            Image result = null;
            if (reader.Read())
            {
                result = ConvertImage(reader);
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Matches the row by imageId and wareId and rewrites only the url, color and index
        /// columns. The two key columns themselves are never changed by this statement.
        /// </summary>
        public bool UpdateImage(Image image)
        {
            #region SQL

            const string strSql = @"update `images` set    `ImageUrl`=@ImageUrl,`ColorId`=@ColorId,`ImageIndex`=@ImageIndex where imageId=@ImageId and wareId=@WareId ";
            #endregion
            DbParameter[] parameters ={
                                             new MySqlParameter("@ImageUrl",MySqlDbType.VarChar,500){Value=image.ImageUrl??""},
                                             new MySqlParameter("@ColorId",MySqlDbType.VarChar,50){Value=image.ColorId??""},
                                             new MySqlParameter("@ImageIndex",MySqlDbType.Int32){Value=image.ImageIndex},
                                             new MySqlParameter("@ImageId",MySqlDbType.Int64){Value=image.ImageId},
                                             new MySqlParameter("@WareId",MySqlDbType.Int64){Value=image.WareId}
                                         };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text, parameters);
        }

        /// <summary>
        /// Lazy iterator. The query runs on the first MoveNext, not when GetImages is called. The
        /// reader stays open until enumeration ends or the enumerator is disposed, and the using
        /// block ties the reader's disposal to that moment. ConvertGoods drains the iterator at
        /// once by passing it to the ObservableCollection constructor.
        /// </summary>
        public IEnumerable<Image> GetImages(long wareId)
        {
            #region SQL

            const string strSql = @"select * from `images` where wareId=@WareId";
            DbParameter[] parameters ={
                                          new MySqlParameter("@WareId", MySqlDbType.Int64){Value =wareId}
                                      };
            #endregion
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql, CommandType.Text, parameters))
                while (reader.Read())
                {
                    yield return ConvertImage(reader);
                }
        }

        /// <summary>
        /// Deletes by the same imageId and wareId pair that GetImage and UpdateImage use as the
        /// key.
        /// </summary>
        public bool RemoveImage(long imageId, long wareId)
        {
            #region SQL

            const string strSql = @" DELETE from `images`  where imageId=@ImageId and wareId=@WareId";
            DbParameter[] parameters ={
                                          new MySqlParameter("@ImageId", MySqlDbType.Int64){Value =imageId},
                                          new MySqlParameter("@WareId", MySqlDbType.Int64){Value =wareId}
                                      };
            #endregion
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text, parameters);
        }

        /// <summary>
        /// filter is raw SQL appended after the table name. It must not be null, because Contains
        /// would throw. It must be a condition, either bare or already starting with a lowercase
        /// where.
        /// </summary>
        public List<Goods> GetGoodes(string filter)
        {
            // The test is a case-sensitive substring search anywhere in filter. For
            // "shopIdent='a1' and State=1" the text becomes " select * from `goods` where
            // shopIdent='a1' and State=1". A filter that already contains "where" is appended
            // unchanged.
            var strSql = string.Format(@" select * from `goods` {0} {1}", filter.Contains("where") ? "" : "where", filter);
            // Loads every matching row into a DataTable, which is disposed when the block ends.
            // Each row is mapped through the DataRow overload of ConvertGoods, and that overload
            // also runs one image query per row.
            using (var result = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(strSql, CommandType.Text))
            {
                var list = new List<Goods>();
                // Returning the fresh list here means callers get an empty list rather than null
                // when nothing matches.
                if (result.Rows.Count <= 0) return list;
                list.AddRange(result.Rows.Cast<DataRow>().Select(row => ConvertGoods(row)));
                return list;
            }
        }

        /// <summary>
        /// Uses the same where-prefix rule as GetGoodes, so the same filter yields a count
        /// consistent with that list. The scalar is converted with Convert.ToInt32.
        /// </summary>
        public int GetGoodesCount(string filter)
        {
            var strSql = string.Format(@" select count(0) from `goods` {0} {1}", filter.Contains("where") ? "" : "where", filter);
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql, CommandType.Text));
        }

        /// <summary>
        /// Maps the current row of the reader by column name. The caller must already have called
        /// Read and received true.
        /// </summary>
        private Image ConvertImage(DbDataReader reader)
        {
            return new Image
            {
                ImageId = MySqlDVHelper.GetInt64(reader, "ImageId"),
                WareId = MySqlDVHelper.GetInt64(reader, "WareId"),
                ImageUrl = MySqlDVHelper.GetString(reader, "ImageUrl"),
                ColorId = MySqlDVHelper.GetString(reader, "ColorId"),
                ImageIndex = MySqlDVHelper.GetInt(reader, "ImageIndex")
            };
        }

        /// <summary>
        /// Maps the current reader row to a Goods. PicUrl and ItemCode are read before the try, so
        /// a failure while reading them reaches the caller. Any exception inside the try is caught
        /// instead, and the entity is returned holding only the fields assigned before the failing
        /// line.
        /// </summary>
        private Goods ConvertGoods(DbDataReader reader)
        {
            var picUrl = MySqlDVHelper.GetString(reader, "PicUrl");
            var itemCode = MySqlDVHelper.GetString(reader, "ItemCode");
            var entity = new Goods();
            try
            {
                entity.Id = MySqlDVHelper.GetInt64(reader, "Id");
                entity.ShopIdent = MySqlDVHelper.GetString(reader, "ShopIdent");
                entity.ItemCode = itemCode;
                entity.SellCode = MySqlDVHelper.GetString(reader, "SellCode");
                entity.StockCode = MySqlDVHelper.GetString(reader, "StockCode");
                entity.OriginalName = MySqlDVHelper.GetString(reader, "OriginalName");
                entity.ShortName = MySqlDVHelper.GetString(reader, "ShortName");
                // A null, empty or whitespace-only PicUrl is replaced by a fixed fallback image
                // path, so a mapping that reaches this line always leaves PicUrl non-empty.
                entity.PicUrl = string.IsNullOrWhiteSpace(picUrl) ? "/images/未知64x64.png" : picUrl;
                entity.State = MySqlDVHelper.GetInt(reader, "State");
                entity.Attributes = MySqlDVHelper.GetString(reader, "Attributes");
                // Created, Modified, OnlineTime and OfflineTime are stored as Int64 columns and
                // become DateTime through the ToDateTime extension. Save and Add write them back
                // with ToTimeStamp.
                entity.Created = MySqlDVHelper.GetInt64(reader, "Created").ToDateTime();
                entity.CategoryId = MySqlDVHelper.GetInt64(reader, "CategoryId");
                entity.CostPrice = MySqlDVHelper.GetDouble(reader, "CostPrice");
                entity.Price = MySqlDVHelper.GetDouble(reader, "Price");
                entity.MarketPrice = MySqlDVHelper.GetDouble(reader, "MarketPrice");
                entity.Modified = MySqlDVHelper.GetInt64(reader, "Modified").ToDateTime();
                entity.OnlineTime = MySqlDVHelper.GetInt64(reader, "OnlineTime").ToDateTime();
                entity.ShopId = MySqlDVHelper.GetInt(reader, "ShopId");
                entity.Status = MySqlDVHelper.GetString(reader, "Status");
                entity.UserId = MySqlDVHelper.GetInt64(reader, "UserId");
                entity.GoodsStatus = MySqlDVHelper.GetString(reader, "GoodsStatus");
                entity.OfflineTime = MySqlDVHelper.GetInt64(reader, "OfflineTime").ToDateTime();
                entity.StockNum = MySqlDVHelper.GetInt64(reader, "StockNum");
                entity.ItemNum = MySqlDVHelper.GetString(reader, "ItemNum");
                // The helper is given false as the value to use for IsDelete.
                entity.IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false);
                // Images are linked by wareId equal to the numeric ItemCode, so ItemCode "1024"
                // loads the images with wareId 1024. A non-numeric or empty ItemCode makes
                // long.Parse throw, the catch absorbs the exception, and Images is left unassigned
                // by this method. The image query runs while the caller's reader is still open.
                entity.Images = new ObservableCollection<Image>(GetImages(long.Parse(itemCode)));
            }
            catch (Exception err)
            {

            }
            return entity;
        }

        /// <summary>
        /// Same column mapping as the reader overload, but for a DataTable row. Here PicUrl and
        /// ItemCode are also read inside the try, so every read or parse failure is absorbed and
        /// the partly filled entity is returned.
        /// </summary>
        private Goods ConvertGoods(DataRow row)
        {
            var entity = new Goods();
            try
            {
                var picUrl = MySqlDVHelper.GetString(row, "PicUrl");
                var itemCode = MySqlDVHelper.GetString(row, "ItemCode");
                entity.Id = MySqlDVHelper.GetInt64(row, "Id");
                entity.ShopIdent = MySqlDVHelper.GetString(row, "ShopIdent");
                entity.ItemCode = itemCode;
                entity.SellCode = MySqlDVHelper.GetString(row, "SellCode");
                entity.StockCode = MySqlDVHelper.GetString(row, "StockCode");
                entity.OriginalName = MySqlDVHelper.GetString(row, "OriginalName");
                entity.ShortName = MySqlDVHelper.GetString(row, "ShortName");
                entity.PicUrl = string.IsNullOrWhiteSpace(picUrl) ? "/images/未知64x64.png" : picUrl;
                entity.State = MySqlDVHelper.GetInt(row, "State");
                entity.Attributes = MySqlDVHelper.GetString(row, "Attributes");
                entity.Created = MySqlDVHelper.GetInt64(row, "Created").ToDateTime();
                entity.CategoryId = MySqlDVHelper.GetInt64(row, "CategoryId");
                entity.CostPrice = MySqlDVHelper.GetDouble(row, "CostPrice");
                entity.Price = MySqlDVHelper.GetDouble(row, "Price");
                entity.MarketPrice = MySqlDVHelper.GetDouble(row, "MarketPrice");
                entity.Modified = MySqlDVHelper.GetInt64(row, "Modified").ToDateTime();
                entity.OnlineTime = MySqlDVHelper.GetInt64(row, "OnlineTime").ToDateTime();
                entity.ShopId = MySqlDVHelper.GetInt(row, "ShopId");
                entity.Status = MySqlDVHelper.GetString(row, "Status");
                entity.UserId = MySqlDVHelper.GetInt64(row, "UserId");
                entity.GoodsStatus = MySqlDVHelper.GetString(row, "GoodsStatus");
                entity.OfflineTime = MySqlDVHelper.GetInt64(row, "OfflineTime").ToDateTime();
                entity.StockNum = MySqlDVHelper.GetInt64(row, "StockNum");
                entity.ItemNum = MySqlDVHelper.GetString(row, "ItemNum");
                entity.IsDelete = MySqlDVHelper.GetBoolean(row, "IsDelete", false);
                // Each row triggers a separate image query, so GetGoodes issues one extra query
                // for every goods row it returns.
                entity.Images = new ObservableCollection<Image>(GetImages(long.Parse(itemCode)));
            }
            catch (Exception err)
            {

            }
            return entity;
        }



        /// <summary>
        /// Reads all goods rows of one shop eagerly into an ObservableCollection. The reader is
        /// closed after the last row, and a shop with no rows yields an empty collection.
        /// </summary>
        public ObservableCollection<Goods> FindAll(string shopIdent)
        {

            #region SQL

            const string strSql = @" select * from `goods`  where  shopIdent=@shopIdent";
            // This parameter has no explicit MySqlDbType, so its type is taken from the string
            // value assigned to it.
            DbParameter[] parameters ={
                                          new MySqlParameter("@shopIdent", shopIdent)
                                      };
            #endregion
            var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql, CommandType.Text, parameters);
            var entities = new ObservableCollection<Goods>();
            while (reader.Read())
            {
                entities.Add(ConvertGoods(reader));
            }
            reader.Close();
            return entities;
        }

        /// <summary>
        /// True when at least one row has this ShopIdent and ItemCode pair. Save uses the same pair
        /// to find the row it updates.
        /// </summary>
        public bool Exists(string shopIdent, string itemCode)
        {
            #region SQL

            const string strSql = @"select count(0) from `Goods` where ShopIdent=@ShopIdent and ItemCode=@ItemCode";
            #endregion
            DbParameter[] parameters ={
                                          new MySqlParameter("@ShopIdent",MySqlDbType.VarChar,50){Value=shopIdent},
                                          new MySqlParameter("@ItemCode",MySqlDbType.VarChar,100){Value=itemCode}
                                      };
            object obj = DBHelperFactory.DbHelper.ExecuteScalar(strSql, CommandType.Text, parameters);
            return (Convert.ToInt32(obj) > 0);
        }

        /// <summary>
        /// The arguments come as itemCode first and then shopIdent, the reverse of the Exists
        /// overload. Only the first matching row is mapped, including its images, and null is
        /// returned when none matches.
        /// </summary>
        public Goods GetGoodsByItemCode(string itemCode, string shopIdent)
        {
            #region SQL

            const string strSql = @" select * from `goods`  where  shopIdent=@shopIdent and itemCode=@itemCode";
            DbParameter[] parameters ={
                                          new MySqlParameter("@shopIdent", MySqlDbType.VarChar,100){Value =shopIdent},
                                          new MySqlParameter("@itemCode", MySqlDbType.VarChar,100){Value =itemCode}
                                      };
            #endregion
            var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql, CommandType.Text, parameters);
            Goods goods = null;
            if (reader.Read())
            {
                goods = ConvertGoods(reader);
            }
            reader.Close();
            return goods;
        }

        /// <summary>
        /// Soft delete: writes the literal 1 or 0 into IsDelete for every id in the comma-separated
        /// list. The list first passes through SanitizeIds, which drops any entry that does not
        /// parse as a long.
        /// </summary>
        public bool UpdateIsDelete(string ids, bool isDelete)
        {
            #region SQL
            var strSql = string.Format(@" update `goods` set `IsDelete`={0} where   `id` in ({1})", isDelete ? 1 : 0, SanitizeIds(ids));
            #endregion
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }

        /// <summary>
        /// Hard delete of the listed ids after the same SanitizeIds pass. This statement deletes
        /// only from `goods`; rows in `images` are not part of it.
        /// </summary>
        public bool RemoveGoods(string ids)
        {
            #region SQL
            var strSql = string.Format(@" DELETE FROM `goods`  where   `id` in ({0})", SanitizeIds(ids));
            #endregion
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }

        /// <summary>
        /// Keeps only the entries that parse as a long after spaces and single quotes are trimmed
        /// from both ends, then rejoins them with commas. For example, "1, '2',x" splits into "1",
        /// " '2'" and "x", trims to "1", "2" and "x", and returns "1,2". Null or empty input
        /// returns an empty string.
        /// </summary>
        private static string SanitizeIds(string ids)
        {
            // value only receives the TryParse output. The parsed number is discarded, and the
            // trimmed text is what gets joined.
            long value;
            return string.Join(",", (ids ?? "").Split(',').Select(s => s.Trim(' ', '\'')).Where(s => long.TryParse(s, out value)));
        }


        /// <summary>
        /// Updates the row found by ShopIdent and ItemCode, not by Id, so those two values must
        /// match an existing row for anything to change. Created, ShopId and UserId are not in the
        /// SET list and keep their stored values.
        /// </summary>
        public bool Save(Goods entity)
        {
            #region SQL
            const string strSql = @"update `goods` set    `SellCode`=@SellCode,`StockCode`=@StockCode,`OriginalName`=@OriginalName,`ShortName`=@ShortName,`PicUrl`=@PicUrl,`State`=@State,`Attributes`=@Attributes, `CategoryId`=@CategoryId,`CostPrice`=@CostPrice,`Price`=@Price,`MarketPrice`=@MarketPrice,`ItemNum`=@ItemNum,`Modified`=@Modified,`OnlineTime`=@OnlineTime,`Status`=@Status,`GoodsStatus`=@GoodsStatus,`OfflineTime`=@OfflineTime,`StockNum`=@StockNum,`IsDelete`=@IsDelete where `ShopIdent`=@ShopIdent and `ItemCode`=@ItemCode";
            #endregion
            // SellCode is the only string here bound without a null-to-empty fallback. Every other
            // string parameter turns null into an empty string.
            DbParameter[] parameters ={
                                          new MySqlParameter("@SellCode",MySqlDbType.VarChar,100){Value=entity.SellCode},
                                          new MySqlParameter("@StockCode",MySqlDbType.VarChar,100){Value=entity.StockCode??""},
                                          new MySqlParameter("@OriginalName",MySqlDbType.VarChar,1000){Value=entity.OriginalName??""},
                                          new MySqlParameter("@ShortName",MySqlDbType.VarChar,300){Value=entity.ShortName??""},
                                          new MySqlParameter("@PicUrl",MySqlDbType.VarChar,300){Value=entity.PicUrl??""},
                                          new MySqlParameter("@State",MySqlDbType.Int32){Value=entity.State},
                                          new MySqlParameter("@Attributes",MySqlDbType.VarChar,1000){Value=entity.Attributes??""},
                                          new MySqlParameter("@CategoryId",MySqlDbType.Int64){Value=entity.CategoryId},
                                          new MySqlParameter("@CostPrice",MySqlDbType.Double){Value=entity.CostPrice},
                                          new MySqlParameter("@Price",MySqlDbType.Double){Value=entity.Price},
                                          new MySqlParameter("@MarketPrice",MySqlDbType.Double){Value=entity.MarketPrice},
                                          new MySqlParameter("@ItemNum",MySqlDbType.VarChar,100){Value=entity.ItemNum??""},
                                          new MySqlParameter("@Modified",MySqlDbType.Int64){Value=entity.Modified.ToTimeStamp()},
                                          new MySqlParameter("@OnlineTime",MySqlDbType.Int64){Value=entity.OnlineTime.ToTimeStamp()},
                                          new MySqlParameter("@Status",MySqlDbType.VarChar,50){Value=entity.Status??""},
                                          new MySqlParameter("@GoodsStatus",MySqlDbType.VarChar,50){Value=entity.GoodsStatus??""},
                                          new MySqlParameter("@OfflineTime",MySqlDbType.Int64){Value=entity.OfflineTime.ToTimeStamp()},
                                          new MySqlParameter("@StockNum",MySqlDbType.Int64){Value=entity.StockNum},
                                          new MySqlParameter("@ShopIdent", MySqlDbType.VarChar,50){Value =entity.ShopIdent??""},
                                          new MySqlParameter("@ItemCode", MySqlDbType.VarChar,100){Value =entity.ItemCode??""},
                                          new MySqlParameter("@IsDelete", MySqlDbType.Bit){Value =entity.IsDelete}
                                      };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text, parameters);
        }

        /// <summary>
        /// Inserts a goods row and reads back the generated key in the same command. The key is
        /// stored in entity.Id, and the method returns true when that id is positive.
        /// </summary>
        public bool Add(Goods entity)
        {
            #region SQL

            const string strSql = @" insert  `Goods`(`ShopIdent`,`ItemCode`,`SellCode`,`StockCode`,`OriginalName`,`ShortName`,`PicUrl`,`State`,`Attributes`,`Created`,`CategoryId`,`CostPrice`,`Price`,`MarketPrice`,`Modified`,`OnlineTime`,`ShopId`,`Status`,`UserId`,`GoodsStatus`,`OfflineTime`,`StockNum`,`ItemNum`,`IsDelete`)" +
                                  @"  values(@ShopIdent,@ItemCode,@SellCode,@StockCode,@OriginalName,@ShortName,@PicUrl,@State,@Attributes,@Created,@CategoryId,@CostPrice,@Price,@MarketPrice,@Modified,@OnlineTime,@ShopId,@Status,@UserId,@GoodsStatus,@OfflineTime,@StockNum,@ItemNum,@IsDelete); ";
            // Selecting LAST_INSERT_ID() from `Goods` produces one row per table row, so LIMIT 1
            // cuts the result to a single value. The insert just before it ensures the table holds
            // at least one row.
            const string strSql2 = @"   SELECT LAST_INSERT_ID() FROM  `Goods` limit 1;";
            DbParameter[] parameters ={
                                          new MySqlParameter("@ShopIdent", MySqlDbType.VarChar,50){Value =entity.ShopIdent??""},
                                          new MySqlParameter("@ItemCode", MySqlDbType.VarChar,100){Value =entity.ItemCode??""},
                                          new MySqlParameter("@SellCode", MySqlDbType.VarChar,100){Value =entity.SellCode??""},
                                          new MySqlParameter("@StockCode", MySqlDbType.VarChar,100){Value =entity.StockCode??""},
                                          new MySqlParameter("@OriginalName", MySqlDbType.VarChar,1000){Value =entity.OriginalName??""},
                                          new MySqlParameter("@ShortName", MySqlDbType.VarChar,300){Value =entity.ShortName??""},
                                          new MySqlParameter("@PicUrl", MySqlDbType.VarChar,300){Value =entity.PicUrl??""},
                                          new MySqlParameter("@State", MySqlDbType.Int32){Value =entity.State},
                                          new MySqlParameter("@Attributes", MySqlDbType.VarChar,1000){Value =entity.Attributes??""},
                                          new MySqlParameter("@Created", MySqlDbType.Int64){Value =entity.Created.ToTimeStamp()},
                                          new MySqlParameter("@CategoryId", MySqlDbType.Int64){Value =entity.CategoryId},
                                          new MySqlParameter("@CostPrice", MySqlDbType.Double){Value =entity.CostPrice},
                                          new MySqlParameter("@Price", MySqlDbType.Double){Value =entity.Price},
                                          new MySqlParameter("@MarketPrice", MySqlDbType.Double){Value =entity.MarketPrice},
                                          new MySqlParameter("@Modified", MySqlDbType.Int64){Value =entity.Modified.ToTimeStamp()},
                                          new MySqlParameter("@OnlineTime", MySqlDbType.Int64){Value =entity.OnlineTime.ToTimeStamp()},
                                          new MySqlParameter("@ShopId", MySqlDbType.Int32){Value =entity.ShopId},
                                          new MySqlParameter("@Status", MySqlDbType.VarChar,50){Value =entity.Status??""},
                                          new MySqlParameter("@UserId", MySqlDbType.Int64){Value =entity.UserId},
                                          new MySqlParameter("@GoodsStatus", MySqlDbType.VarChar,50){Value =entity.GoodsStatus??""},
                                          new MySqlParameter("@OfflineTime", MySqlDbType.Int64){Value =entity.OfflineTime.ToTimeStamp()},
                                          new MySqlParameter("@StockNum", MySqlDbType.Int64){Value =entity.StockNum},
                                          new MySqlParameter("@ItemNum", MySqlDbType.VarChar,100){Value =entity.ItemNum??""},
                                          new MySqlParameter("@IsDelete", MySqlDbType.Bit){Value =entity.IsDelete}
                                      };
            #endregion
            // Both statements are sent as one batch, so LAST_INSERT_ID() is read on the same
            // connection that ran the insert. ExecuteScalar then returns that value.
            var item = DBHelperFactory.DbHelper.ExecuteScalar(strSql + strSql2, CommandType.Text, parameters);
            entity.Id = Convert.ToInt32(item);
            return entity.Id > 0;

        }

        /// <summary>
        /// Deletes by entity.Id alone. The id is a long formatted straight into the text, so no
        /// parameter is bound.
        /// </summary>
        public bool Remove(Goods entity)
        {
            #region SQL
            var strSql = string.Format(@" DELETE from `goods` where `Id` = {0}", entity.Id);
            #endregion
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }

        /// <summary>
        /// Maps the first row with this Id, images included, or returns null when there is no such
        /// row.
        /// </summary>
        public Goods FindBy(long id)
        {
            var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select * from `goods`  where  `Id`=@Id", CommandType.Text,
                new MySqlParameter("@Id", MySqlDbType.Int64) { Value = id });
            Goods goods = null;
            if (reader.Read())
            {
                goods = ConvertGoods(reader);
            }
            reader.Close();
            return goods;
        }

        /// <summary>
        /// True when the count of rows with this Id is above zero.
        /// </summary>
        public bool Exists(long id)
        {
            object obj = DBHelperFactory.DbHelper.ExecuteScalar(@"select count(0) from `Goods` where `Id`=@Id", CommandType.Text,
                new MySqlParameter("@Id", MySqlDbType.Int64) { Value = id });
            return (Convert.ToInt32(obj) > 0);
        }

        /// <summary>
        /// Lazy iterator over the whole table, so nothing is queried until enumeration starts. Each
        /// yielded Goods runs its own image query while this reader is still open. The reader is
        /// disposed only when enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Goods> FindAll()
        {
            #region SQL
            var strSql = string.Format(@" select * from `goods`  ");
            #endregion
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(strSql, CommandType.Text))
                while (reader.Read())
                {
                    yield return ConvertGoods(reader);
                }
        }
    }
}
