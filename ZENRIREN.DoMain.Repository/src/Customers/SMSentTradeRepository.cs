/*
 * Reads and inserts rows of the SMSentTrade table, mapping each row's SendId, ShopID and TradeNo
 * columns into SMSentTradeInfo objects. Queries go through the shared DBHelperFactory.DbHelper,
 * which returns a whole DataTable. GetList and GetBy are iterators, so their query runs only when
 * the caller starts enumerating, and it runs again on each new enumeration. Add binds the entity's
 * three fields as typed parameters and passes back the helper's boolean result.
 */
using System;
using System.Collections.Generic;
using System.Data; 
using System.Data.Common;  
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient; 

using ZENRIREN.DoMain.Model.Customers;


namespace ZENRIREN.DoMain.Repository.Customers
{
     
	public  class SMSentTradeRepository : ISMSentTradeRepository
	{
     #region ISMSentTradeRepository 成员

     public bool Save(SMSentTradeInfo entity)
     {
         throw new System.NotImplementedException();
     }
     #endregion

     #region ISMSentTradeReadRepository 成员

     public IEnumerable<SMSentTradeInfo> GetList(string strWhere)
     {
         StringBuilder sbSql = new StringBuilder();
         sbSql.Append("select SendId,ShopID,TradeNo ");
         sbSql.Append(" FROM SMSentTrade ");
         // Trim runs before the empty check, so a whitespace-only filter adds no where clause; a
         // null strWhere throws here, at the first MoveNext rather than at the call.
         if (!string.IsNullOrEmpty(strWhere.Trim()))
         {
             // The caller supplies the bare condition text without the where keyword, and it is
             // appended as written.
             sbSql.Append(" where " + strWhere);
         }
         DataTable dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(sbSql.ToString(), CommandType.Text);
         // Each row becomes one entity, with columns read by name through MySqlDVHelper; an empty
         // table yields an empty sequence.
         foreach (DataRow row in dt.Rows)
         {
           var entity= new SMSentTradeInfo()
                {SendId=MySqlDVHelper.GetInt(row, "SendId"),
                    ShopID=MySqlDVHelper.GetInt(row, "ShopID"),
                    TradeNo=MySqlDVHelper.GetString(row, "TradeNo")
                };
           yield return entity;
         }
     }

     public IEnumerable<SMSentTradeInfo> GetBy(int sendId)
     {
         StringBuilder sbSql = new StringBuilder();
         // GetBy matches every row with this SendId, so it can yield several entities or none, not
         // one by key.
         sbSql.Append("select SendId,ShopID,TradeNo from SMSentTrade ");
         sbSql.Append(" where SendId = @SendId");
         DbParameter[] prams = {new MySqlParameter("@SendId",MySqlDbType.Int64)};
         prams[0].Value = sendId;
         DataTable dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(sbSql.ToString(), CommandType.Text,prams);
          foreach (DataRow row in dt.Rows)
         {
           var entity= new SMSentTradeInfo()
                {SendId=MySqlDVHelper.GetInt(row, "SendId"),
                    ShopID=MySqlDVHelper.GetInt(row, "ShopID"),
                    TradeNo=MySqlDVHelper.GetString(row, "TradeNo")
                };
           yield return entity;
         }
     }

     public bool Add(SMSentTradeInfo entity)
     {
         StringBuilder strSql = new StringBuilder();
         strSql.Append("insert into SMSentTrade(");
         strSql.Append("SendId,ShopID,TradeNo)");
         strSql.Append(" values (");
         strSql.Append("@SendId,@ShopID,@TradeNo)");
         // The array order must match the index assignments below: index 0 is SendId, 1 is ShopID,
         // 2 is TradeNo.
         DbParameter[] parameters = {
					new MySqlParameter("@SendId", MySqlDbType.Int64,4),
					new MySqlParameter("@ShopID", MySqlDbType.Int32),
					new MySqlParameter("@TradeNo", MySqlDbType.String,100)};
         parameters[0].Value =entity.SendId;
         parameters[1].Value =entity.ShopID;
         parameters[2].Value =entity.TradeNo;
         
         // The insert's outcome is whatever boolean the helper's ExecuteNonQuery reports.
         return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
     }


     #endregion

     #region IRepository<SMSentTradeInfo,int> 成员

     public bool Remove(SMSentTradeInfo entity)
     {
         throw new System.NotImplementedException();
     }

     public bool Exists(int id)
     {
         throw new System.NotImplementedException();
     }

     public SMSentTradeInfo FindBy(int id)
     {
         throw new System.NotImplementedException();
     }

     public IEnumerable<SMSentTradeInfo> FindAll()
     {
         throw new System.NotImplementedException();
     }

     #endregion
    }
}
