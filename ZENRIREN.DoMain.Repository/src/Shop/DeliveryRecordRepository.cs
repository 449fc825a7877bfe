/*
 * Stores delivery records for a trade in the `DeliveryRecord` table. Add inserts one row under an
 * Id generated here, and GetDeliveryRecordsByTradeNo streams back the rows for one trade number.
 * Every other repository member throws InvalidOperationException, so callers can only append
 * records and query them by trade. Delivery times are stored as Int64 through
 * TimeParse.ToTimeStamp and turned back into DateTime with ToDateTime when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Infrastructure.Domain;
using MySql.Data.MySqlClient;
using System.Data.Common;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Repository.Shop
{
    public class DeliveryRecordRepository : IDeliveryRecordRepository
    {
        /// <summary>
        /// This is an iterator, so the query does not run until the caller starts enumerating.
        /// Because the using block wraps the yields, the reader stays open until enumeration ends
        /// or the enumerator is disposed. Enumerating the result twice runs the query twice.
        /// </summary>
        public IEnumerable<DeliveryRecord> GetDeliveryRecordsByTradeNo(string tradeNo)
        {
            var param = new MySqlParameter("@tradeNo", MySqlDbType.VarChar, 100) { Value = tradeNo };
            using (var result = DBHelperFactory.DbHelper.ExcuteReader(@" select  *  from  `DeliveryRecord` where tradeNo=@tradeNo", CommandType.Text, param))
            {
                while (result.Read())
                {
                    yield return ConverterDeliveryRecord(result);
                }
                result.Close();
            }
        }
        #region IRepository<DeliveryRecord,long> 成员
        /// <summary>
        /// Not supported. Calling it throws rather than returning false.
        /// </summary>
        public bool Save(DeliveryRecord entity)
        {
            throw new InvalidOperationException();
        }
        /// <summary>
        /// Static together with lastId, so both are shared by every instance. The lock keeps the
        /// read and update of lastId, and the insert, from overlapping across threads.
        /// </summary>
        static readonly object LockObj = new object();
        /// <summary>
        /// The last Id handed out by Add in this process. It starts at zero and is never loaded
        /// from the table.
        /// </summary>
        static long lastId;
        public bool Add(DeliveryRecord entity)
        {
            lock (LockObj)
            {
                // A new Random is created each call with its own seed, and each Id is kept above the
                // last one issued in this process.
                Random random = new Random(Guid.NewGuid().GetHashCode());
                // random.Next(100, 1000) adds 100 to 999 to the current ticks. For example, ticks
                // 5000 plus 300 give 5300, but if lastId is already 5400 from an earlier call, Max
                // returns 5401 instead.
                long id = Math.Max(DateTime.Now.Ticks + random.Next(100, 1000), lastId + 1);
                lastId = id;
                // The generated id is used only for this insert. entity.Id is neither read nor
                // updated, so the caller does not learn the new Id. DeliveryType is stored as its
                // int value.
                DbParameter[] param = new DbParameter[]
                                          {
                                              new MySqlParameter("@Id", MySqlDbType.Int64)
                                                  {Value = id},
                                              new MySqlParameter("@TradeNo", MySqlDbType.VarChar, 100)
                                                  {Value = entity.TradeNo},
                                              new MySqlParameter("@DeliveryTime", MySqlDbType.Int64)
                                                  {Value = TimeParse.ToTimeStamp(entity.DeliveryTime)},
                                              new MySqlParameter("@DeliveryType", MySqlDbType.Int32)
                                                  {Value = (int)entity.DeliveryType},
                                              new MySqlParameter("@DlyBillNo", MySqlDbType.VarChar, 100)
                                                  {Value = entity.DlyBillNo ?? ""},
                                              new MySqlParameter("@DeliveryDesc", MySqlDbType.VarChar, 255)
                                                  {Value = entity.DeliveryDesc ?? ""},
                                              new MySqlParameter("@DeliveryLogistics", MySqlDbType.VarChar, 50)
                                                  {Value = entity.DeliveryLogistics ?? ""},
                                              new MySqlParameter("@Momo", MySqlDbType.VarChar, 255)
                                                  {Value = entity.Momo ?? ""}
                                          };
                return DBHelperFactory.DbHelper.ExecuteNonQuery(@" insert  `DeliveryRecord`(`Id`,`TradeNo`,`DeliveryTime`,`DeliveryType`,`DlyBillNo`,`DeliveryDesc`,`DeliveryLogistics`,`Momo`)  values(@Id,@TradeNo,@DeliveryTime,@DeliveryType,@DlyBillNo,@DeliveryDesc,@DeliveryLogistics,@Momo); ",
                                                                CommandType.Text, param);
            }
        }
        public bool Remove(DeliveryRecord entity)
        {
            throw new InvalidOperationException();
        }

        public bool Exists(long id)
        {
            throw new InvalidOperationException();
        }
        public DeliveryRecord FindBy(long id)
        {
            throw new InvalidOperationException();
        }

        public IEnumerable<DeliveryRecord> FindAll()
        {
            throw new InvalidOperationException();
        }




        /// <summary>
        /// Reads columns by name from the current row. DeliveryType is cast back from the stored
        /// int, so the enum's numbers must match the values already stored.
        /// </summary>
        private DeliveryRecord ConverterDeliveryRecord(DbDataReader reader)
        {
            return new DeliveryRecord()
            {
                Id = reader.GetInt64("Id"),
                TradeNo = reader.GetString("TradeNo"),
                DeliveryTime = reader.GetInt64("DeliveryTime").ToDateTime(),
                DeliveryType = (DeliveryType)reader.GetInt("DeliveryType"),
                DlyBillNo = reader.GetString("DlyBillNo"),
                DeliveryDesc = reader.GetString("DeliveryDesc"),
                DeliveryLogistics = reader.GetString("DeliveryLogistics"),
                Momo = reader.GetString("Momo")

            };
        }
        #endregion
    }
}
