/*
 * Reads and writes shop records in a MySQL `shop` table through the static
 * DBHelperFactory.DbHelper, converting between BaseShop objects and table rows. Add inserts a row
 * and copies the generated key back onto the entity. Save then overwrites every column of the row
 * with that ShopId, while Remove, EnableShop, EnableSmart and UpdateIndex each change a single
 * column. Dates are stored as Int64 values made by TimeParse.ToTimeStamp and turned back with
 * TimeParse.ToDateTime on read. The FindBy overloads return the first matching row or null,
 * FindAll returns rows whose IsDelete is 0, and the string and long Exists overloads count
 * matches; FindAll is the only method that leaves soft-deleted rows out.
 */
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Model.Enum;
using System;
using System.Collections.Generic;
using System.Data.Common;
using ZENRIREN.Utility;
using System.Linq;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// Holds no fields, so instances carry no state between calls. Each method builds its own
    /// parameter array, runs one SQL text through DbHelper, and maps any result back to BaseShop.
    /// </summary>
    public class ShopRepository : IShopRepository
    {

        #region 修改

        /// <summary>
        ///修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(BaseShop entity)
        {
            // Save rewrites all columns at once, CreateDate and SellerId included. The entity
            // should therefore be loaded with FindBy and then changed before it is saved. A
            // freshly constructed BaseShop would write its default dates and empty values over the
            // stored row. IsOverdue is always written as false, whatever the entity holds. ShopId
            // is the only value used to pick the row.
            var MySqlParameterList = new DbParameter[]{
                    new MySqlParameter("@ShopType",MySqlDbType.Int32){Value=entity.ShopType},
                    new MySqlParameter("@ShopIdent",MySqlDbType.VarChar,50){Value=entity.ShopIdent},
                    new MySqlParameter("@ShopUrl",MySqlDbType.VarChar,200){Value=entity.ShopUrl??""},
                    new MySqlParameter("@ShopName",MySqlDbType.VarChar,150){Value=entity.ShopName??""},
                    new MySqlParameter("@ShopCategory",MySqlDbType.VarChar,100){Value=entity.ShopCategory??""},
                    new MySqlParameter("@IsEnable",MySqlDbType.Bit){Value=entity.IsEnable},
                    new MySqlParameter("@OverdueDate",MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.OverdueDate)},
                    new MySqlParameter("@IsOverdue",MySqlDbType.Bit){Value=false},
                    new MySqlParameter("@ShopIcon",MySqlDbType.VarChar,100){Value=entity.ShopIcon??""},
                    new MySqlParameter("@CreateDate",MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.CreateDate)},
                    new MySqlParameter("@LastModifyDate",MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.LastModifyDate)},
                    new MySqlParameter("@LastDownloadTrade",MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.LastDownTradeDate)},
                    new MySqlParameter("@DeliveryPhone",MySqlDbType.VarChar,50){Value=entity.DeliveryPhone??""},
                    new MySqlParameter("@DeliveryMobile",MySqlDbType.VarChar,50){Value=entity.DeliveryMobile??""},
                    new MySqlParameter("@DeliveryState",MySqlDbType.VarChar,50){Value=entity.DeliveryState},
                    new MySqlParameter("@DeliveryCity",MySqlDbType.VarChar,50){Value=entity.DeliveryCity},
                    new MySqlParameter("@DeliveryDistrict",MySqlDbType.VarChar,50){Value=entity.DeliveryDistrict},
                    new MySqlParameter("@DeliveryAddress",MySqlDbType.VarChar,300){Value=entity.DeliveryAddress},
                    new MySqlParameter("@ApiLicense",MySqlDbType.VarChar,1000){Value=entity.ApiLicense??""},
                    new MySqlParameter("@SellerId",MySqlDbType.Int64){Value=entity.SellerId},
                    new MySqlParameter("@SessionId",MySqlDbType.VarChar,50){Value=entity.SessionId},
                    new MySqlParameter("@DeliveryName",MySqlDbType.VarChar,50){Value=entity.DeliveryName??""},
                    new MySqlParameter("@PrintRemarks",MySqlDbType.VarChar,200){Value=entity.PrintRemarks??""},
                    new MySqlParameter("@SessionKey",MySqlDbType.VarChar,300){Value=entity.SessionKey??""},
                    new MySqlParameter("@Index",MySqlDbType.Int32){Value=entity.Index},
                    new MySqlParameter("@AddressId",MySqlDbType.Int64){Value=entity.AddressId},
                    new MySqlParameter("@IsDelete",MySqlDbType.Bit){Value=entity.IsDelete},
                    new MySqlParameter("@SellerIdV2",MySqlDbType.Int64){Value=entity.SellerIdV2},
                    new MySqlParameter("@IsSmart",MySqlDbType.Bit){Value=entity.IsSmart},
                    new MySqlParameter("@WareHouseId",MySqlDbType.Int32){Value=entity.WareHouseId},
                    new MySqlParameter("@CustomerCode", MySqlDbType.VarChar,500){Value =entity.CustomerCode??""},

                  new MySqlParameter("@ShopId", MySqlDbType.Int32, 4)
                  {
                      Value = entity.ShopId,
                  }
                  };
            #region Sql语句
            // Every column named in this SET list must have a matching parameter above, or the
            // command fails. `Index` is a reserved word in MySQL and must stay backtick-quoted. If
            // no row has the given ShopId, nothing is changed.
            var sql = "update shop set ShopType=@ShopType,ShopIdent=@ShopIdent,ShopUrl=@ShopUrl,ShopName=@ShopName,ShopCategory=@ShopCategory,IsEnable=@IsEnable,OverdueDate=@OverdueDate,IsOverdue=@IsOverdue,ShopIcon=@ShopIcon,CreateDate=@CreateDate,LastModifyDate=@LastModifyDate,LastDownloadTrade=@LastDownloadTrade,DeliveryPhone=@DeliveryPhone,DeliveryMobile=@DeliveryMobile,DeliveryState=@DeliveryState,DeliveryCity=@DeliveryCity,DeliveryDistrict=@DeliveryDistrict " +
                ",DeliveryAddress=@DeliveryAddress,ApiLicense=@ApiLicense,SellerId=@SellerId,SessionId=@SessionId,DeliveryName=@DeliveryName,PrintRemarks=@PrintRemarks,SessionKey=@SessionKey,`Index`=@Index,`AddressId`=@AddressId,`IsDelete`=@IsDelete,`SellerIdV2`=@SellerIdV2,`IsSmart`=@IsSmart,`WareHouseId`=@WareHouseId,`CustomerCode`=@CustomerCode where shopId=@ShopId";
            #endregion
            // The bool from DbHelper.ExecuteNonQuery is returned unchanged, so a caller's success
            // test depends on how that helper turns the command result into true or false.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, MySqlParameterList);

        }
        #endregion

        #region 增加
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Add(BaseShop entity)
        {
            // Takes the same column set as Save except ShopId, which the database generates.
            // ShopType is cast to int to match the Int32 parameter. Most string fields fall back
            // to "" when null, so those columns get empty text instead of NULL. IsOverdue starts
            // as false.
            var mySqlParameterList = new DbParameter[]
            {
                new MySqlParameter("@ShopType",MySqlDbType.Int32){Value = (int)entity.ShopType},
                new MySqlParameter("@ShopIdent",MySqlDbType.VarChar,50){Value = entity.ShopIdent},
                new MySqlParameter("@ShopUrl",MySqlDbType.VarChar,200){Value =entity.ShopUrl??""},
                new MySqlParameter("@ShopName",MySqlDbType.VarChar,150){Value = entity.ShopName??""},
                new MySqlParameter("@ShopCategory",MySqlDbType.VarChar,100){Value =entity.ShopCategory??""},
                new MySqlParameter("@IsEnable",MySqlDbType.Bit){Value = entity.IsEnable},
                new MySqlParameter("@OverdueDate",MySqlDbType.Int64){Value =TimeParse.ToTimeStamp(entity.OverdueDate)},
                new MySqlParameter("@IsOverdue",MySqlDbType.Bit){Value =false},
                new MySqlParameter("@ShopIcon",MySqlDbType.VarChar,100){Value =entity.ShopIcon??""},
                new MySqlParameter("@CreateDate",MySqlDbType.Int64){Value =TimeParse.ToTimeStamp(entity.CreateDate)},
                new MySqlParameter("@LastModifyDate",MySqlDbType.Int64){Value =TimeParse.ToTimeStamp(entity.LastModifyDate)},
                new MySqlParameter("@LastDownloadTrade",MySqlDbType.Int64){Value =TimeParse.ToTimeStamp(entity.LastDownTradeDate)},
                new MySqlParameter("@DeliveryPhone",MySqlDbType.VarChar,50){Value =entity.DeliveryPhone??""},
                new MySqlParameter("@DeliveryMobile",MySqlDbType.VarChar,50){Value =entity.DeliveryMobile??""},
                new MySqlParameter("@DeliveryState",MySqlDbType.VarChar,50){Value =entity.DeliveryState??""},
                new MySqlParameter("@DeliveryCity",MySqlDbType.VarChar,50){Value =entity.DeliveryCity??""},
                new MySqlParameter("@DeliveryDistrict",MySqlDbType.VarChar,50){Value =entity.DeliveryDistrict??""},
                new MySqlParameter("@DeliveryAddress",MySqlDbType.VarChar,300){Value =entity.DeliveryAddress??""},
                new MySqlParameter("@ApiLicense",MySqlDbType.VarChar,1000){Value =entity.ApiLicense??""},
                new MySqlParameter("@SellerId",MySqlDbType.Int64){Value =entity.SellerId},
                new MySqlParameter("@SessionId",MySqlDbType.VarChar,50){Value =entity.SessionId},
                new MySqlParameter("@DeliveryName",MySqlDbType.VarChar,50){Value =entity.DeliveryName??""},
                new MySqlParameter("@PrintRemarks",MySqlDbType.VarChar,200){Value =entity.PrintRemarks??""},
                new MySqlParameter("@SessionKey",MySqlDbType.VarChar,300){Value =entity.SessionKey??""},
                new MySqlParameter("@Index",MySqlDbType.Int32){Value = entity.Index},
                new MySqlParameter("@AddressId",MySqlDbType.Int64){Value =entity.AddressId},
                new MySqlParameter("@IsDelete",MySqlDbType.Bit){Value = entity.IsDelete},
                new MySqlParameter("@SellerIdV2",MySqlDbType.Int64){Value =entity.SellerIdV2},
                new MySqlParameter("@IsSmart",MySqlDbType.Bit){Value =entity.IsSmart},
                new MySqlParameter("@WareHouseId",MySqlDbType.Int32){Value =entity.WareHouseId},
                new MySqlParameter("@CustomerCode", MySqlDbType.VarChar,500){Value =entity.CustomerCode??""}

            };
            // The INSERT and `SELECT LAST_INSERT_ID()` are sent as one command text, so both run
            // on the same connection. LAST_INSERT_ID is kept per connection, and a separate call
            // could read another connection's value. The INSERT yields no result set, so the
            // scalar comes from the SELECT. `FROM shop limit 1` returns exactly one row, because
            // the table holds at least the row just inserted.
            var sql = @" insert  into shop(ShopType,ShopIdent,ShopUrl,ShopName,ShopCategory,IsEnable,OverdueDate,IsOverdue,ShopIcon,CreateDate,LastModifyDate,LastDownloadTrade,DeliveryPhone,DeliveryMobile,DeliveryState,DeliveryCity,DeliveryDistrict,DeliveryAddress,ApiLicense,SellerId,SessionId,DeliveryName,PrintRemarks,SessionKey,`Index`,`AddressId`,`IsDelete`,`SellerIdV2`,`IsSmart`,`WareHouseId`,`CustomerCode`) " +
                        "values(@ShopType,@ShopIdent,@ShopUrl,@ShopName,@ShopCategory,@IsEnable,@OverdueDate,@IsOverdue,@ShopIcon,@CreateDate,@LastModifyDate,@LastDownloadTrade,@DeliveryPhone,@DeliveryMobile,@DeliveryState,@DeliveryCity,@DeliveryDistrict,@DeliveryAddress,@ApiLicense,@SellerId,@SessionId,@DeliveryName,@PrintRemarks,@SessionKey,@Index,@AddressId,@IsDelete,@SellerIdV2,@IsSmart,@WareHouseId,@CustomerCode); SELECT LAST_INSERT_ID() FROM shop limit 1;";
            // The generated key is narrowed to int with Convert.ToInt32. If the scalar were larger
            // than int.MaxValue, this conversion would throw an OverflowException instead of
            // returning a value.
            var shopId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql,System.Data.CommandType.Text, mySqlParameterList));
            // A result of 0 or less is treated as a failed insert.
            if (shopId > 0)
            {
                // ShopId is written back only on success, so the same entity can go straight to
                // Save, Remove, EnableShop, EnableSmart or UpdateIndex, which all key on ShopId.
                // On failure the entity keeps whatever ShopId it had.
                entity.ShopId = shopId;
            }
            // For example, an insert that yields key 57 sets entity.ShopId to 57 and returns true;
            // a scalar of 0 leaves ShopId untouched and returns false.
            return shopId>0;
        }
        #endregion

    

        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实例</param>
        public bool Remove(BaseShop entity)
        {
            // This is a soft delete: the row stays in the table and only IsDelete changes. The
            // value written is whatever entity.IsDelete holds, so the caller must set it to true
            // first; passing false restores the shop instead. A removed shop is still found by
            // every FindBy and Exists overload but is left out of FindAll.
            var mySqlParameterList = new DbParameter[]
                {

                    new MySqlParameter("@IsDelete" ,MySqlDbType.Bit)
                    {
                        // Taken as-is from the entity, so Remove only deletes when the caller has
                        // set IsDelete to true.
                        Value = entity.IsDelete,
                    },
                    new MySqlParameter("@ShopId" ,MySqlDbType.Int32)
                    {
                        Value = entity.ShopId,
                    }
              };
            // Only ShopId and IsDelete are read from the entity; all other properties are ignored
            // here.
            var sql = @" update `shop` set  `IsDelete`=@IsDelete where ShopId = @ShopId ";
            // As with Save, the helper's bool is passed through unchanged. An unknown ShopId
            // updates no row.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql,System.Data.CommandType.Text,  mySqlParameterList);
        }
        #endregion

        #region 修改店铺是否允许

        /// <summary>
        /// 修改店铺是否允许
        /// </summary>
        /// <param name="shop">shop实例，传入店铺ID和修改值即可</param>
        public bool EnableShop(BaseShop shop)
        {
            // Reads only ShopId and IsEnable from the passed object. The caller can therefore send
            // a BaseShop with just those two set, without the full-row overwrite that Save would
            // do.
            var mySqlParameterList = new DbParameter[]
                {

                    new MySqlParameter("@IsEnable" ,MySqlDbType.Bit)
                    {
                        // The bool is written to a Bit column; FindBy reads it back with
                        // Convert.ToBoolean.
                        Value = shop.IsEnable,
                    },
                    new MySqlParameter("@ShopId" ,MySqlDbType.Int32)
                    {
                        Value = shop.ShopId,
                    }
              };
            // Changes only the IsEnable column of the one row matching ShopId.
            var sql = @" update `shop` set  `IsEnable`=@IsEnable where ShopId = @ShopId ";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, mySqlParameterList);
        }
        #endregion



        /// <summary>
        /// 修改店铺是否智能分仓
        /// </summary>
        /// <param name="shop">shop实例，传入店铺ID和修改值即可</param>
        /// <returns></returns>
        public bool EnableSmart(BaseShop shop)
        {
            // Same pattern as EnableShop, but for IsSmart: only ShopId and IsSmart are read from
            // the object.
            var mySqlParameterList = new DbParameter[]
                {

                    new MySqlParameter("@IsSmart" ,MySqlDbType.Bit)
                    {
                        // Read back in the FindBy methods through MySqlDVHelper.GetBoolean, with
                        // false as the fallback.
                        Value = shop.IsSmart,
                    },
                    new MySqlParameter("@ShopId" ,MySqlDbType.Int32)
                    {
                        Value = shop.ShopId,
                    }
              };
            // Changes only the IsSmart column of the row matching ShopId.
            var sql = @" update `shop` set  `IsSmart`=@IsSmart where ShopId = @ShopId ";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, mySqlParameterList);
        }



        /// <summary>
        /// 修改店铺排序
        /// </summary>
        /// <param name="shop">shop实例，传入店铺ID和Index即可</param>
        /// <returns></returns>
        public bool UpdateIndex(BaseShop shop)
        {
            // Updates the sort position alone, reading just ShopId and Index from the object.
            // Other rows' Index values are not shifted, so any ordering rules among shops are up
            // to the caller.
            var mySqlParameterList = new DbParameter[]
                {

                    new MySqlParameter("@Index" ,MySqlDbType.Int32)
                    {
                        // Index is an int written to an Int32 parameter; it is read back through
                        // MySqlDVHelper.GetInt.
                        Value = shop.Index,
                    },
                    new MySqlParameter("@ShopId" ,MySqlDbType.Int32)
                    {
                        Value = shop.ShopId,
                    }
              };
            // `Index` is backtick-quoted because INDEX is a reserved word in MySQL.
            var sql = @" update  `shop` set `Index`=@Index  where ShopId=@ShopId";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, mySqlParameterList);
        }



        #region IRepository<BaseShop,int> 成员

        /// <summary>
        /// Answers whether a row with this ShopId exists, by loading it in full through
        /// FindBy(int).
        /// </summary>
        public bool Exists(int id)
        {
            // FindBy(int) does not filter on IsDelete, so a soft-deleted shop still counts as
            // existing. Any mapping error in FindBy, such as a NULL in a column read with Convert,
            // propagates from here.
            return FindBy(id) != null;
        }


        /// <summary>
        /// 同渠道下该ID是否重复
        /// </summary>
        /// <param name="verderId">类型2时传店铺ID，类型3传汇串码用户ID</param>
        /// <param name="shopType">渠道类型</param>
        /// <returns></returns>
        public bool Exists(long verderId, ShopType shopType)
        {
            // Counts shops of one channel type that have the given SellerId. Soft-deleted rows are
            // counted too, because the WHERE clause does not test IsDelete.
            var mySqlParameterList = new DbParameter[]
                {

                    new MySqlParameter("@ShopType" ,MySqlDbType.Int32)
                    {
                        // Cast to int so the enum travels as its numeric value in the Int32
                        // parameter.
                        Value = (int)shopType,
                    },
                     new MySqlParameter("@SellerId" ,MySqlDbType.Int64)
                    {
                        Value = verderId,
                    },
                };
            // count(0) counts every matching row, so the scalar is 0 when none match and never
            // NULL.
            var sql = @" select count(0) from shop where " +
                       "  SellerId=@SellerId and ShopType=@ShopType";
            // Despite its name, shopId holds the row count, not a key. A count of 2 means two
            // shops share this SellerId and type; the method still just returns true.
            var shopId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, System.Data.CommandType.Text, mySqlParameterList));
            // True for any count of one or more.
            return shopId > 0;
        }



        /// <summary>
        /// 同渠道下该店铺ident是否重复
        /// </summary>
        /// <param name="shopIdent">店铺ident</param>
        /// <param name="shopType">渠道类型</param>
        /// <returns></returns>
        public bool Exists(string shopIdent, ShopType shopType)
        {
            // Checks for a duplicate ShopIdent within one channel type. Like the SellerId
            // overload, soft-deleted rows are included in the count.
            var mySqlParameterList = new DbParameter[]
                {

                    new MySqlParameter("@ShopType" ,MySqlDbType.Int32)
                    {
                        // Same numeric enum cast as in the SellerId overload.
                        Value = (int)shopType,
                    },
                    new MySqlParameter("@ShopIdent" ,MySqlDbType.VarChar,50)
                    {
                        Value = shopIdent,
                    },
                };
            // Matches on both ShopIdent and ShopType, so the same ident under a different type is
            // not a duplicate here.
            var sql = @" select count(0) from shop where " +
                       "  ShopIdent=@ShopIdent and ShopType=@ShopType";
            // Again holds a row count rather than an id.
            var shopId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, System.Data.CommandType.Text, mySqlParameterList));
            // True when at least one matching row exists.
            return shopId > 0;
        }



        /// <summary>
        /// 存在相同的shopIdent
        /// </summary>
        /// <param name="shopIdent">店铺Ident</param>
        /// <returns>存在返回true，反之false</returns>
        public bool Exists(string shopIdent)
        {
            // Unlike the two-argument overload, this one checks ShopIdent across all shop types.
            // It uses MySqlDbType.String with no size, where the other overloads declare
            // VarChar(50).
            var item = new MySqlParameter("@ShopIdent", MySqlDbType.String) { Value = shopIdent };
            // No IsDelete condition, so a soft-deleted shop with this ident still makes the result
            // true.
            var sql = @" select count(0) from shop where " +
                       "  ShopIdent=@ShopIdent ";
            // Passes a single parameter instead of an array; the value is the number of matching
            // rows.
            var shopId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, System.Data.CommandType.Text, item));
            // Any count above zero means the ident is already taken somewhere in the table.
            return shopId > 0;
        }

        /// <summary>
        /// 判断有没店铺
        /// </summary>
        /// <param name="shopType">店铺类型</param>
        /// <param name="sellerId">第三方ID</param>
        /// <returns>返回店铺信息</returns>
        public BaseShop FindBy(ShopType shopType, long sellerId)
        {
            // Looks up a shop by channel type and SellerId and returns only the first matching
            // row. The enum is passed directly as the parameter value here, while Add and Exists
            // cast it to int first.
            var mySqlParameterList = new DbParameter[]{new MySqlParameter("@ShopType", MySqlDbType.Int32) { Value = shopType },
                  
                  new MySqlParameter("@SellerId", MySqlDbType.Int64)
                  {
                      Value = sellerId,
                  }
                
              };
            // There is no ORDER BY, so if several rows share this type and SellerId, which one
            // comes back is not fixed. Soft-deleted rows can be returned.
            var sql = @" select * from shop where " +
                       "  ShopType=@ShopType and SellerId=@SellerId ";
            // The reader stays open while the single row is mapped and is closed just before
            // returning.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(sql, System.Data.CommandType.Text, mySqlParameterList);
            // Stays null when no row matches, which is what Exists(int)-style callers test for.
            BaseShop shop = null;
            // Only the first row is read; any further matches are ignored.
            if (reader.Read())
            {
                // Columns read with Convert throw InvalidCastException if the value is DBNull,
                // while `.ToString()` on DBNull yields "". SessionId is stored as VarChar but read
                // with Convert.ToInt64, so the stored text must parse as an integer. IsOverdue is
                // never read into the entity. This mapping is repeated in four more methods, so a
                // new column must be added to all five plus Save and Add.
                shop = new BaseShop
                {
                    ApiLicense = reader["ApiLicense"].ToString(),
                    CreateDate = TimeParse.ToDateTime(Convert.ToInt64(reader["CreateDate"])),
                    DeliveryAddress = reader["DeliveryAddress"].ToString(),
                    DeliveryCity = reader["DeliveryCity"].ToString(),
                    DeliveryDistrict = reader["DeliveryDistrict"].ToString(),
                    DeliveryMobile = reader["DeliveryMobile"].ToString(),
                    DeliveryPhone = reader["DeliveryPhone"].ToString(),
                    DeliveryState = reader["DeliveryState"].ToString(),
                    IsEnable = Convert.ToBoolean(reader["IsEnable"]),
                    ShopUrl = reader["ShopUrl"].ToString(),
                    ShopName = reader["ShopName"].ToString(),
                    SellerId = Convert.ToInt64(reader["SellerId"]),
                    SessionId = Convert.ToInt64(reader["SessionId"]),
                    ShopCategory = reader["ShopCategory"].ToString(),
                    ShopIcon = reader["ShopIcon"].ToString(),
                    ShopId = Convert.ToInt32(reader["ShopId"]),
                    ShopIdent = reader["ShopIdent"].ToString(),
                    ShopType = (ShopType)Convert.ToInt32(reader["ShopType"]),
                    LastDownTradeDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastDownloadTrade"])),
                    LastModifyDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastModifyDate"])),
                    DeliveryName = MySqlDVHelper.GetString(reader, "DeliveryName"),
                    PrintRemarks = MySqlDVHelper.GetString(reader, "PrintRemarks"),
                    SessionKey = MySqlDVHelper.GetString(reader, "SessionKey"),
                    Index = MySqlDVHelper.GetInt(reader, "Index"),
                    AddressId = MySqlDVHelper.GetInt64(reader, "AddressId"),
                    IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false),
                    SellerIdV2 = Convert.ToInt64(reader["SellerIdV2"]),
                    OverdueDate = TimeParse.ToDateTime(Convert.ToInt64(reader["OverdueDate"])),
                    IsSmart = MySqlDVHelper.GetBoolean(reader, "IsSmart", false),
                    WareHouseId = MySqlDVHelper.GetInt(reader, "WareHouseId"),
                    CustomerCode = MySqlDVHelper.GetString(reader, "CustomerCode")

                };
            }
            // Closed after mapping so the reader is not held open once the entity is built.
            reader.Close();
            // Returns null when nothing matched.
            return shop;
        }

        /// <summary>
        /// 判断有没店铺
        /// </summary>
        /// <param name="shopType">店铺类型</param>
        /// <param name="shopIdent">第三方ID</param>
        /// <returns>返回店铺信息</returns>
        public BaseShop FindBy(ShopType shopType, string shopIdent)
        {
            // Same lookup as the SellerId overload, but keyed on ShopIdent within a channel type.
            var mySqlParameterList = new DbParameter[]{new MySqlParameter("@ShopType", MySqlDbType.Int32) { Value = shopType },
                  
                  new MySqlParameter("@ShopIdent", MySqlDbType.VarChar,50)
                  {
                      Value = shopIdent,
                  }
                
              };
            // No ORDER BY and no IsDelete filter, so with duplicate idents the returned row is not
            // fixed and may be soft-deleted.
            var sql = @" select * from shop where " +
                       "  ShopType=@ShopType and ShopIdent=@ShopIdent ";
            // The reader is read at most once and closed before returning.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(sql, System.Data.CommandType.Text, mySqlParameterList);
            // Null result means no shop has this type and ident.
            BaseShop shop = null;
            // Only the first matching row is used.
            if (reader.Read())
            {
                // The same mapping as the other readers. Convert calls throw on NULL columns, and
                // ToString turns NULL into "".
                shop = new BaseShop
                {
                    ApiLicense = reader["ApiLicense"].ToString(),
                    CreateDate = TimeParse.ToDateTime(Convert.ToInt64(reader["CreateDate"])),
                    DeliveryAddress = reader["DeliveryAddress"].ToString(),
                    DeliveryCity = reader["DeliveryCity"].ToString(),
                    DeliveryDistrict = reader["DeliveryDistrict"].ToString(),
                    DeliveryMobile = reader["DeliveryMobile"].ToString(),
                    DeliveryPhone = reader["DeliveryPhone"].ToString(),
                    DeliveryState = reader["DeliveryState"].ToString(),
                    IsEnable = Convert.ToBoolean(reader["IsEnable"]),
                    ShopUrl = reader["ShopUrl"].ToString(),
                    ShopName = reader["ShopName"].ToString(),
                    SellerId = Convert.ToInt64(reader["SellerId"]),
                    SessionId = Convert.ToInt64(reader["SessionId"]),
                    ShopCategory = reader["ShopCategory"].ToString(),
                    ShopIcon = reader["ShopIcon"].ToString(),
                    ShopId = Convert.ToInt32(reader["ShopId"]),
                    ShopIdent = reader["ShopIdent"].ToString(),
                    ShopType = (ShopType)Convert.ToInt32(reader["ShopType"]),
                    LastDownTradeDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastDownloadTrade"])),
                    LastModifyDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastModifyDate"])),
                    DeliveryName = MySqlDVHelper.GetString(reader, "DeliveryName"),
                    PrintRemarks = MySqlDVHelper.GetString(reader, "PrintRemarks"),
                    SessionKey = MySqlDVHelper.GetString(reader, "SessionKey"),
                    Index = MySqlDVHelper.GetInt(reader, "Index"),
                    AddressId = MySqlDVHelper.GetInt64(reader, "AddressId"),
                    IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false),
                    SellerIdV2 = Convert.ToInt64(reader["SellerIdV2"]),
                    OverdueDate = TimeParse.ToDateTime(Convert.ToInt64(reader["OverdueDate"])),
                    IsSmart = MySqlDVHelper.GetBoolean(reader, "IsSmart", false),
                    WareHouseId = MySqlDVHelper.GetInt(reader, "WareHouseId"),
                    CustomerCode = MySqlDVHelper.GetString(reader, "CustomerCode")

                };
            }
            // Closed once the single row has been copied.
            reader.Close();
            // Returns the shop, or null when nothing matched.
            return shop;
        }

        /// <summary>
        /// 判断有没店铺
        /// </summary>
        /// <param name="shopType">店铺类型</param>
        /// <param name="shopIdent">第三方ID</param>
        /// <param name="shopName">店铺名称</param>
        /// <returns>返回店铺信息</returns>
        public BaseShop FindBy(ShopType shopType, string shopIdent, string shopName)
        {
            // Narrows the ident lookup further by requiring the exact stored ShopName as well.
            // ShopName is sized to VarChar(150), matching the parameter used in Add and Save.
            var mySqlParameterList = new DbParameter[]{new MySqlParameter("@ShopType", MySqlDbType.Int32) { Value = shopType },
                  
                  new MySqlParameter("@ShopIdent", MySqlDbType.VarChar,50)
                  {
                      Value = shopIdent,
                  },
                  new MySqlParameter("@ShopName", MySqlDbType.VarChar,150)
                  {
                      Value = shopName,
                  }
              };
            // All three conditions must hold. A shop renamed since it was stored will not be found
            // through this overload even if type and ident still match.
            var sql = @" select * from shop where " +
                       "  ShopType=@ShopType and ShopIdent=@ShopIdent "+
                        " and ShopName=@ShopName";
            // Reads at most one row, as the other FindBy overloads do.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(sql, System.Data.CommandType.Text, mySqlParameterList);
            // Left null when no row matches all three values.
            BaseShop shop = null;
            // Extra matches beyond the first are ignored.
            if (reader.Read())
            {
                // Same column mapping as the other readers; SessionId must hold numeric text for
                // Convert.ToInt64 to succeed.
                shop = new BaseShop
                {
                    ApiLicense = reader["ApiLicense"].ToString(),
                    CreateDate = TimeParse.ToDateTime(Convert.ToInt64(reader["CreateDate"])),
                    DeliveryAddress = reader["DeliveryAddress"].ToString(),
                    DeliveryCity = reader["DeliveryCity"].ToString(),
                    DeliveryDistrict = reader["DeliveryDistrict"].ToString(),
                    DeliveryMobile = reader["DeliveryMobile"].ToString(),
                    DeliveryPhone = reader["DeliveryPhone"].ToString(),
                    DeliveryState = reader["DeliveryState"].ToString(),
                    IsEnable = Convert.ToBoolean(reader["IsEnable"]),
                    ShopUrl = reader["ShopUrl"].ToString(),
                    ShopName = reader["ShopName"].ToString(),
                    SellerId = Convert.ToInt64(reader["SellerId"]),
                    SessionId = Convert.ToInt64(reader["SessionId"]),
                    ShopCategory = reader["ShopCategory"].ToString(),
                    ShopIcon = reader["ShopIcon"].ToString(),
                    ShopId = Convert.ToInt32(reader["ShopId"]),
                    ShopIdent = reader["ShopIdent"].ToString(),
                    ShopType = (ShopType)Convert.ToInt32(reader["ShopType"]),
                    LastDownTradeDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastDownloadTrade"])),
                    LastModifyDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastModifyDate"])),
                    DeliveryName = MySqlDVHelper.GetString(reader, "DeliveryName"),
                    PrintRemarks = MySqlDVHelper.GetString(reader, "PrintRemarks"),
                    SessionKey = MySqlDVHelper.GetString(reader, "SessionKey"),
                    Index = MySqlDVHelper.GetInt(reader, "Index"),
                    AddressId = MySqlDVHelper.GetInt64(reader, "AddressId"),
                    IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false),
                    SellerIdV2 = Convert.ToInt64(reader["SellerIdV2"]),
                    OverdueDate = TimeParse.ToDateTime(Convert.ToInt64(reader["OverdueDate"])),
                    IsSmart = MySqlDVHelper.GetBoolean(reader, "IsSmart", false),
                    WareHouseId = MySqlDVHelper.GetInt(reader, "WareHouseId"),
                    CustomerCode = MySqlDVHelper.GetString(reader, "CustomerCode")

                };
            }
            // Closed after the entity is filled.
            reader.Close();
            // Returns the first match or null.
            return shop;
        }

        /// <summary>
        /// 仓库维护店铺通过id查询
        /// </summary>
        /// <param name="id">shopId</param>
        /// <returns>店铺信息</returns>
        public BaseShop FindBy(int id)
        {
            // The parameter's type is inferred from the int value, since no MySqlDbType is given
            // here.
            var item = new MySqlParameter("@ShopId", id);
            // Looks up the row by primary id without testing IsDelete. Exists(int) relies on this,
            // so soft-deleted shops are still found.
            var sql = @" select * from shop where " +
                       "  shopId=@ShopId ";

            // A single parameter is passed instead of an array.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(sql, System.Data.CommandType.Text, item);
            // Null signals that no row has this ShopId.
            BaseShop shop = null;
            // Only the first row is used.
            if (reader.Read())
            {
                // Same column mapping as the other FindBy methods. NULL in a Convert-read column
                // throws before the reader is closed.
                shop = new BaseShop
                {
                    ApiLicense = reader["ApiLicense"].ToString(),
                    CreateDate = TimeParse.ToDateTime(Convert.ToInt64(reader["CreateDate"])),
                    DeliveryAddress = reader["DeliveryAddress"].ToString(),
                    DeliveryCity = reader["DeliveryCity"].ToString(),
                    DeliveryDistrict = reader["DeliveryDistrict"].ToString(),
                    DeliveryMobile = reader["DeliveryMobile"].ToString(),
                    DeliveryPhone = reader["DeliveryPhone"].ToString(),
                    DeliveryState = reader["DeliveryState"].ToString(),
                    IsEnable = Convert.ToBoolean(reader["IsEnable"]),
                    ShopUrl = reader["ShopUrl"].ToString(),
                    ShopName = reader["ShopName"].ToString(),
                    SellerId = Convert.ToInt64(reader["SellerId"]),
                    SessionId = Convert.ToInt64(reader["SessionId"]),
                    ShopCategory = reader["ShopCategory"].ToString(),
                    ShopIcon = reader["ShopIcon"].ToString(),
                    ShopId = Convert.ToInt32(reader["ShopId"]),
                    ShopIdent = reader["ShopIdent"].ToString(),
                    ShopType = (ShopType)Convert.ToInt32(reader["ShopType"]),
                    LastDownTradeDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastDownloadTrade"])),
                    LastModifyDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastModifyDate"])),
                    DeliveryName = MySqlDVHelper.GetString(reader, "DeliveryName"),
                    PrintRemarks = MySqlDVHelper.GetString(reader, "PrintRemarks"),
                    SessionKey = MySqlDVHelper.GetString(reader, "SessionKey"),
                    Index = MySqlDVHelper.GetInt(reader, "Index"),
                    AddressId = MySqlDVHelper.GetInt64(reader, "AddressId"),
                    IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false),
                    SellerIdV2 = Convert.ToInt64(reader["SellerIdV2"]),
                    OverdueDate = TimeParse.ToDateTime(Convert.ToInt64(reader["OverdueDate"])),
                    IsSmart = MySqlDVHelper.GetBoolean(reader, "IsSmart", false),
                    WareHouseId = MySqlDVHelper.GetInt(reader, "WareHouseId"),
                    CustomerCode = MySqlDVHelper.GetString(reader, "CustomerCode")

                };
            }
            // Closed once the row is mapped.
            reader.Close();
            // Returns the shop, or null when the id is unknown.
            return shop;
        }
      
        /// <summary>
        /// Loads every shop that is not soft-deleted into memory in one pass.
        /// </summary>
        public IEnumerable<BaseShop> FindAll()
        {
            // The IsDelete filter makes this the only reader that hides removed shops. There is no
            // ORDER BY, so the list order is whatever MySQL returns, not the Index column.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(" select * from shop where isDelete = 0", System.Data.CommandType.Text);
            // Filled row by row; it stays empty when no row qualifies.
            List<BaseShop> list = new List<BaseShop>();
            // Reads every remaining row until the reader is exhausted.
            while (reader.Read())
            {
                // Same mapping as the single-row readers. One row with a NULL in a Convert-read
                // column throws and stops the whole load.
                BaseShop shop = new BaseShop
                {
                    ApiLicense = reader["ApiLicense"].ToString(),
                    CreateDate = TimeParse.ToDateTime(Convert.ToInt64(reader["CreateDate"])),
                    DeliveryAddress = reader["DeliveryAddress"].ToString(),
                    DeliveryCity = reader["DeliveryCity"].ToString(),
                    DeliveryDistrict = reader["DeliveryDistrict"].ToString(),
                    DeliveryMobile = reader["DeliveryMobile"].ToString(),
                    DeliveryPhone = reader["DeliveryPhone"].ToString(),
                    DeliveryState = reader["DeliveryState"].ToString(),
                    IsEnable = Convert.ToBoolean(reader["IsEnable"]),
                    ShopUrl = reader["ShopUrl"].ToString(),
                    ShopName = reader["ShopName"].ToString(),
                    SellerId = Convert.ToInt64(reader["SellerId"]),
                    SessionId = Convert.ToInt64(reader["SessionId"]),
                    ShopCategory = reader["ShopCategory"].ToString(),
                    ShopIcon = reader["ShopIcon"].ToString(),
                    ShopId = Convert.ToInt32(reader["ShopId"]),
                    ShopIdent = reader["ShopIdent"].ToString(),
                    ShopType = (ShopType)Convert.ToInt32(reader["ShopType"]),
                    LastDownTradeDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastDownloadTrade"])),
                    LastModifyDate = TimeParse.ToDateTime(Convert.ToInt64(reader["LastModifyDate"])),
                    DeliveryName = MySqlDVHelper.GetString(reader, "DeliveryName"),
                    PrintRemarks = MySqlDVHelper.GetString(reader, "PrintRemarks"),
                    SessionKey = MySqlDVHelper.GetString(reader, "SessionKey"),
                    Index = MySqlDVHelper.GetInt(reader, "Index"),
                    AddressId = MySqlDVHelper.GetInt64(reader, "AddressId"),
                    IsDelete = MySqlDVHelper.GetBoolean(reader, "IsDelete", false),
                    SellerIdV2 = Convert.ToInt64(reader["SellerIdV2"]),
                    OverdueDate = TimeParse.ToDateTime(Convert.ToInt64(reader["OverdueDate"])),
                    IsSmart = MySqlDVHelper.GetBoolean(reader, "IsSmart", false),
                    WareHouseId = MySqlDVHelper.GetInt(reader, "WareHouseId"),
                    CustomerCode = MySqlDVHelper.GetString(reader, "CustomerCode")

                };
                // Each row becomes its own new BaseShop instance in the list.
                list.Add(shop);
            }
            // Closed after the last row has been consumed.
            reader.Close();
            // Never null: an empty table, or one with only soft-deleted rows, yields an empty
            // list.
            return list;
        }

        #endregion
    }
}
