/*
 * Maps AddressLibrary objects to and from rows of the `addresslibrary` MySQL table. Every
 * statement runs through the shared DBHelperFactory.DbHelper with named MySqlParameters. The read
 * methods open a reader, build each object through ConvertAddresslibrary, and return a fully built
 * result, so no reader is left open after the call. The write methods store null text fields as
 * empty strings and find rows by the Id the caller set, since nothing here generates an Id. Only
 * Add takes a lock, and it is a static one shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Repository.Shop
{

    /// <summary>
    /// 地址库存储
    /// </summary>
    public class AddressLibraryRepository : IAddressLibraryRepository
    {

        /// <summary>
        /// 根据店铺ID获取地址库
        /// </summary>
        public ObservableCollection<AddressLibrary> GetAddressLibraryByShop(int shopId)
        {
            // The shop id is bound as a parameter rather than put into the SQL text. A shop with
            // no rows gives an empty collection, not null.
            MySqlParameter p = new MySqlParameter("@ShopId", MySqlDbType.Int32) {Value = shopId};
            var addresslist = new ObservableCollection<AddressLibrary>();
            // select * works here because ConvertAddresslibrary looks up columns by name, so the
            // column order in the table does not matter, but a renamed column would fail there.
            using (var result = DBHelperFactory.DbHelper.ExcuteReader("select * FROM `addresslibrary` where shopId =@ShopId", CommandType.Text, p))
            {
                while (result.Read())
                {
                    // The whole result is read into memory before returning, so the caller gets a
                    // finished collection and the reader is disposed when the using block ends.
                    addresslist.Add(ConvertAddresslibrary(result));
                }
                result.Close();
            }
            return addresslist;
        }


        #region IRepository<AddressLibrary,long> 成员

        /// <summary>
        /// Overwrites every column of the row whose Id matches entity.Id, ShopId included. The
        /// entity must therefore be fully loaded, or its null or default fields will overwrite
        /// stored values, with null strings written as empty strings. The result is the helper's
        /// bool for the update, and an Id with no matching row changes nothing.
        /// </summary>
        public bool Save(AddressLibrary entity)
        {
            DbParameter[] param1 = new MySqlParameter[11];
            param1[0] = new MySqlParameter("@Id", MySqlDbType.Int64) { Value = entity.Id };
            param1[1] = new MySqlParameter("@ShopId", MySqlDbType.Int32) { Value = entity.ShopId };
            param1[2] = new MySqlParameter("@Name", MySqlDbType.VarChar, 50) { Value = entity.Name ?? "" };
            param1[3] = new MySqlParameter("@Phone", MySqlDbType.VarChar, 50) { Value = entity.Phone ?? "" };
            param1[4] = new MySqlParameter("@AddressDetail", MySqlDbType.VarChar, 300) { Value = entity.AddressDetail ?? "" };
            param1[5] = new MySqlParameter("@FullJdAreaId", MySqlDbType.VarChar, 50) { Value = entity.FullJdAreaId ?? "" };
            param1[6] = new MySqlParameter("@State", MySqlDbType.VarChar, 50) { Value = entity.State ?? "" };
            param1[7] = new MySqlParameter("@City", MySqlDbType.VarChar, 50) { Value = entity.City ?? "" };
            param1[8] = new MySqlParameter("@District", MySqlDbType.VarChar, 50) { Value = entity.District ?? "" };
            param1[9] = new MySqlParameter("@Mobile", MySqlDbType.VarChar, 50) { Value = entity.Mobile ?? "" };
            param1[10] = new MySqlParameter("@IsDefault", MySqlDbType.Bit) { Value = entity.IsDefault };
            return
                DBHelperFactory.DbHelper.ExecuteNonQuery(
                    "update `addresslibrary` set `Name`=@Name,`Phone`=@Phone,AddressDetail=@AddressDetail,FullJdAreaId=@FullJdAreaId,State=@State, City=@City,   District=@District,Mobile=@Mobile,IsDefault=@IsDefault,ShopId=@ShopId where Id=@Id ",
                    CommandType.Text, param1);
        }
        /// <summary>
        /// Static, so one lock is shared by all instances in the process. Only Add takes it.
        /// </summary>
        static readonly object LockObj = new object();
        public bool Add(AddressLibrary entity)
        {
            // Only inserts from this process wait on each other. Save and Remove run without the
            // lock.
            lock (LockObj)
            {
                // The Id is taken from the caller as it is, so entity.Id must be set before the
                // call. Text fields get the same null-to-empty rule as in Save.
                DbParameter[] param = new DbParameter[]
                                      {
                                          new MySqlParameter("@Id", MySqlDbType.Int64) {Value = entity.Id},
                                          new MySqlParameter("@ShopId", MySqlDbType.Int32) {Value = entity.ShopId},
                                          new MySqlParameter("@Name", MySqlDbType.VarChar, 50) {Value = entity.Name ?? ""},
                                          new MySqlParameter("@Phone", MySqlDbType.VarChar, 50)
                                              {Value = entity.Phone ?? ""},
                                          new MySqlParameter("@AddressDetail", MySqlDbType.VarChar, 300)
                                              {Value = entity.AddressDetail ?? ""},
                                          new MySqlParameter("@FullJdAreaId", MySqlDbType.VarChar, 50)
                                              {Value = entity.FullJdAreaId ?? ""},
                                          new MySqlParameter("@State", MySqlDbType.VarChar, 50)
                                              {Value = entity.State ?? ""},
                                          new MySqlParameter("@City", MySqlDbType.VarChar, 50) {Value = entity.City ?? ""},
                                          new MySqlParameter("@District", MySqlDbType.VarChar, 50)
                                              {Value = entity.District ?? ""},
                                          new MySqlParameter("@Mobile", MySqlDbType.VarChar, 50)
                                              {Value = entity.Mobile ?? ""},
                                          new MySqlParameter("@IsDefault", MySqlDbType.Bit)
                                              {Value = entity.IsDefault}
                                      };
                return
                    DBHelperFactory.DbHelper.ExecuteNonQuery(
                        "insert into `addresslibrary`(`Id`,`ShopId`,`Name`,`Phone`,`AddressDetail`,`FullJdAreaId`,`State`,`City`,`District`,`Mobile`,`IsDefault`) values(@Id,@ShopId,@Name,@Phone,@AddressDetail,@FullJdAreaId,@State,@City,@District,@Mobile,@IsDefault)",
                        CommandType.Text, param);
            }
        }
        public bool Remove(AddressLibrary entity)
        {
            // Deletes by Id only, so the other fields of entity are ignored.
            var sql = " DELETE from `addresslibrary` where `Id` = @Id";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text,
                new MySqlParameter("@Id", MySqlDbType.Int64) { Value = entity.Id });
        }
        public bool Exists(long id)
        {
            MySqlParameter param = new MySqlParameter("@Id", MySqlDbType.Int64) { Value = id };
            // The count comes back as an object, so Convert.ToInt32 turns it into a number before
            // the > 0 test. One or more matching rows give true.
            var isReuslt =
                Convert.ToInt32(
                    DBHelperFactory.DbHelper.ExecuteScalar("select count(1) from `addresslibrary` where Id=@Id",
                                                           CommandType.Text, param)) > 0;
            return isReuslt;
        }
        public AddressLibrary FindBy(long id)
        {
            MySqlParameter param = new MySqlParameter("@Id", MySqlDbType.Int64) { Value = id };
            // Stays null when no row has this Id, so callers must check for null.
            AddressLibrary addresslibrary = null;
            using (var result = DBHelperFactory.DbHelper.ExcuteReader("select * FROM `addresslibrary` where Id=@Id", CommandType.Text, param))
            {
                // Only the first row is read, because Id is taken to pick out a single row.
                if (result.Read())
                {
                    addresslibrary = ConvertAddresslibrary(result);
                }
                result.Close();
            }
            return addresslibrary;
        }
        public IEnumerable<AddressLibrary> FindAll()
        {
            List<AddressLibrary> addresslist = new List<AddressLibrary>();
            // No filter, so every row in the table is loaded into the list.
            using (var result = DBHelperFactory.DbHelper.ExcuteReader("select * FROM `addresslibrary`", CommandType.Text))
            {
                while (result.Read())
                {
                    addresslist.Add(ConvertAddresslibrary(result));
                }
                result.Close();
            }
            return addresslist;
        }


        /// <summary>
        /// Every read method uses this to build an entity from the current row, reading each column
        /// by name. The reader must already be on a row from a successful Read. IsDefault is the
        /// only field read through the overload that takes a second argument, false.
        /// </summary>
        private AddressLibrary ConvertAddresslibrary(DbDataReader reader)
        {
            return new AddressLibrary()
            {
                Id = reader.GetInt64("Id"),
                IsDefault = reader.GetBoolean("IsDefault", false),
                AddressDetail = reader.GetString("AddressDetail"),
                City = reader.GetString("City"),
                District = reader.GetString("District"),
                FullJdAreaId = reader.GetString("FullJdAreaId"),
                Mobile = reader.GetString("Mobile"),
                ShopId = reader.GetInt("ShopId"),
                Name = reader.GetString("Name"),
                Phone = reader.GetString("Phone"),
                State = reader.GetString("State")
            };
        }
        #endregion
    }

}
