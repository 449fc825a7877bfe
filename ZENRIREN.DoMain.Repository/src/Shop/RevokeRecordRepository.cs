/*
 * Stores and reads parcel recovery records in the revokeRecord table. Add gives each record an id
 * taken from the server clock formatted as yyyyMMddHHmmssfff and forces it to keep increasing
 * within the process through a static lock and the last issued value. It then inserts the record
 * with null text fields replaced by defaults. GetRevokeRecordByTradeNo streams every record for
 * one trade number and turns the stored Int64 RevokeTime back into a DateTime. The other contract
 * members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Repository.Shop
{
    public class RevokeRecordRepository : IRevokeRecordRepository
    {
        #region 快递回收记录的处理
       /// <summary>
       /// Static, so every instance in the process shares one lock and id generation is serialized
       /// across all repository objects.
       /// </summary>
       private static readonly object LockObj = new object();

       /// <summary>
       /// The last id handed out by Add in this process; guarded by LockObj.
       /// </summary>
       private static long lastId;

       /// <summary>
        /// 检索快递回收记录
       /// </summary>
       /// <param name="tradeNo"></param>
       /// <returns></returns>
       public IEnumerable<RevokeRecord> GetRevokeRecordByTradeNo(string tradeNo)
        {


            MySqlParameter parameter = new MySqlParameter("@tradeNo", MySqlDbType.VarChar, 255) { Value = tradeNo };

            // The iterator is lazy: the query runs when enumeration starts, and the reader stays
            // open until it finishes or is disposed.
            using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(" select  *  from  `revokeRecord` where tradeNo=@tradeNo", CommandType.Text, parameter))
            {
                while (reader.Read())
                {
                    var model = new RevokeRecord();
                    model.Id = MySqlDVHelper.GetInt64(reader, "Id"); ;
                    model.CpCode =MySqlDVHelper.GetString(reader, "CpCode");
                    model.Corp = MySqlDVHelper.GetString(reader, "Corp");
                    model.DlyBillNo =MySqlDVHelper.GetString(reader, "DlyBillNo");
                    model.ReceiverAddress = MySqlDVHelper.GetString(reader, "ReceiverAddress");
                    model.TradeNo =MySqlDVHelper.GetString(reader, "TradeNo");
                    // RevokeTime is kept as an Int64 (Add writes it with ToTimeStamp) and
                    // converted to DateTime here.
                    model.RevokeTime = MySqlDVHelper.GetInt64(reader, "RevokeTime").ToDateTime();
                    model.TemplateName =MySqlDVHelper.GetString(reader, "TemplateName");
                    yield return model;
                }
                reader.Close();
            }
        }
        #endregion

        #region IRepository<RevokeRecord,long> 成员

        public bool Save(RevokeRecord entity)
        {
            throw new NotSupportedException();
        }

        public bool Add(RevokeRecord entity)
        {
            lock (LockObj)
            {
				// Example: if two calls fall in the same millisecond, both format to the same
				// number N; the first stores N, and the second gets Max(N, N+1) = N+1. If the
				// clock steps backwards, ids keep counting up from lastId, which lives only in
				// memory, so the ordering holds per process.
				long id = Math.Max(Convert.ToInt64(TimeService.ServerTime.ToString("yyyyMMddHHmmssfff")), lastId + 1);
				lastId = id;
				
				// A null CpCode or Corp falls back to a fixed text, and the other strings fall
				// back to an empty string, so these columns never receive NULL from here.
				MySqlParameter[] parameters = {
					new MySqlParameter("@Id", MySqlDbType.Int64){Value=id},
					new MySqlParameter("@CpCode", MySqlDbType.VarChar,50){Value=entity.CpCode??"未知"},
					new MySqlParameter("@Corp", MySqlDbType.VarChar,50){Value=entity.Corp??"未知"},
					new MySqlParameter("@DlyBillNo", MySqlDbType.VarChar,200){Value=entity.DlyBillNo??""},
					new MySqlParameter("@ReceiverAddress", MySqlDbType.VarChar,255){Value=entity.ReceiverAddress??""},
					new MySqlParameter("@TradeNo", MySqlDbType.VarChar,255){Value=entity.TradeNo??""},
					new MySqlParameter("@RevokeTime", MySqlDbType.Int64){Value=entity.RevokeTime.ToTimeStamp()},
					new MySqlParameter("@TemplateName", MySqlDbType.VarChar,100){Value=entity.TemplateName??""}};
				// The insert runs while the lock is held, so this process writes ids in increasing
				// order; the result is whatever bool the helper reports.
				return DBHelperFactory.DbHelper.ExecuteNonQuery(" insert  `revokeRecord`(`Id`,`CpCode`,`Corp`,`DlyBillNo`,`ReceiverAddress`,`TradeNo`,`RevokeTime`,`TemplateName`)  values(@Id,@CpCode,@Corp,@DlyBillNo,@ReceiverAddress,@TradeNo,@RevokeTime,@TemplateName); ", CommandType.Text, parameters);
			}
		}

        public bool Remove(RevokeRecord entity)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IReadOnlyRepository<RevokeRecord,long> 成员


        public bool Exists(long id)
        {
            throw new NotSupportedException();
        }

        public RevokeRecord FindBy(long id)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<RevokeRecord> FindAll()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
