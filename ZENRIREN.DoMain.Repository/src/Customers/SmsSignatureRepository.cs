/*
 * Stores and looks up rows of the SmsSignature table. It can list rows, find one by id or by exact
 * Content, count matches on Content, insert, update, and delete a single row, a list of ids, or
 * every row. Each method builds SQL text, runs it through the shared DBHelperFactory.DbHelper, and
 * maps the SignatureId, Content, ExtendNo and Review columns into SmsSignatureInfo through
 * MySqlDVHelper. GetList maps DataTable rows lazily, while FindBy and GetModel read at most one
 * row from a data reader and then close it. Add writes the new key back onto the entity it was
 * given.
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
     
	public  class SmsSignatureRepository :ISmsSignatureRepository
	{
     #region ISmsSignatureReadRepository 成员

       /// <summary>
       /// Used only by GetList; FindBy and GetModel repeat the same mapping inline against a
       /// reader, so a new column has to be added in all three places.
       /// </summary>
       private SmsSignatureInfo ConvertDataRowToEntity(DataRow row) 
       { return new SmsSignatureInfo(){ SignatureId = MySqlDVHelper.GetInt(row, "SignatureId"), Content = MySqlDVHelper.GetString(row, "Content"), ExtendNo = MySqlDVHelper.GetString(row, "ExtendNo"), Review = MySqlDVHelper.GetBoolean(row, "Review", false) }; }

     public IEnumerable<SmsSignatureInfo> GetList(string strWhere)
     {
         StringBuilder sbSql = new StringBuilder();
         sbSql.Append("select SignatureId,Content,Review,ExtendNo ");
         sbSql.Append(" FROM SmsSignature ");
         // A null or empty filter gives an unfiltered query; unlike the check in
         // SMSentTradeRepository, the text is not trimmed first.
         if (!string.IsNullOrEmpty(strWhere))
         {
             sbSql.Append(" where " + strWhere);
         }

         DataTable dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(sbSql.ToString(), CommandType.Text);
         foreach (DataRow row in dt.Rows)
         {
             yield return ConvertDataRowToEntity(row);

         }
     }

     #endregion

     #region ISmsSignatureRepository 成员

     public bool ClearAllRecords()
     {
         // No where clause, so every signature row is deleted.
         return DBHelperFactory.DbHelper.ExecuteNonQuery("delete from SmsSignature", CommandType.Text);

     }

     #endregion

     #region ISmsSignatureRepository 成员

     /// <summary>
     /// Updates the row whose SignatureId matches the entity; when no row has that id, nothing is
     /// inserted.
     /// </summary>
     public bool Save(SmsSignatureInfo entity)
     {
         StringBuilder strSql = new StringBuilder();
         strSql.Append("update SmsSignature set ");
         strSql.Append("Content=@Content,");
         strSql.Append("Review=@Review,");
         strSql.Append("ExtendNo=@ExtendNo");
         strSql.Append(" where SignatureId=@SignatureId");
         // Parameter positions must stay in step with indexes 0 to 3 below, with SignatureId last
         // for the where clause.
         DbParameter[] parameters = {
					new MySqlParameter("@Content", MySqlDbType.String,50),
					new MySqlParameter("@Review", MySqlDbType.Bit),
					new MySqlParameter("@ExtendNo", MySqlDbType.String,30),
					new MySqlParameter("@SignatureId", MySqlDbType.Int32)};
         parameters[0].Value = entity.Content;
         parameters[1].Value = entity.Review;
         parameters[2].Value = entity.ExtendNo;
         parameters[3].Value = entity.SignatureId;

         return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
     }

     public bool Add(SmsSignatureInfo entity)
     {
         StringBuilder strSql = new StringBuilder();
         strSql.Append("insert into SmsSignature(");
         strSql.Append("Content,Review,ExtendNo)");
         strSql.Append(" values (");
         strSql.Append("@Content,@Review,@ExtendNo)");
         // The second statement in the same command returns the auto-increment id generated by
         // this insert, and ExecuteScalar reads that value.
         strSql.Append(";select LAST_INSERT_ID()");

         DbParameter[] prams = 
             {
					new MySqlParameter("@Content", MySqlDbType.String,50),
					new MySqlParameter("@Review", MySqlDbType.Bit),
					new MySqlParameter("@ExtendNo", MySqlDbType.String,30)};
         prams[0].Value = entity.Content;
         prams[1].Value = entity.Review;
         prams[2].Value = entity.ExtendNo;

         // The new key is stored on the caller's entity. For example, if the insert creates id 17,
         // SignatureId becomes 17 and the method returns true. A null scalar converts to 0, which
         // gives false.
         entity.SignatureId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(), CommandType.Text, prams));
         return entity.SignatureId > 0;
     }

     public bool Remove(SmsSignatureInfo entity)
     {
         StringBuilder strSql = new StringBuilder();
         strSql.Append("delete from SmsSignature ");
         strSql.Append(" where SignatureId=@SignatureId");
         DbParameter[] prams = { new MySqlParameter("@SignatureId", MySqlDbType.Int32) };
         prams[0].Value = entity.SignatureId;

         return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, prams);
     }

     #endregion

     #region IRepository<SmsSignatureInfo,int> 成员

     public bool Exists(int id)
     {
         throw new NotImplementedException();
     }

     public SmsSignatureInfo FindBy(int id)
     {
         StringBuilder strSql = new StringBuilder();
         strSql.Append("select SignatureId,Content,Review,ExtendNo from SmsSignature ");
         strSql.Append(" where SignatureId=@SignatureId");
         DbParameter[] parameters = { new MySqlParameter("@SignatureId", MySqlDbType.Int32, 4) };
         parameters[0].Value = id;
         // Only the first matching row is read, and the reader is closed before returning; the
         // method returns null when no row matches.
         var dr = DBHelperFactory.DbHelper.ExcuteReader(strSql.ToString(), CommandType.Text, parameters);
         SmsSignatureInfo signature = null;
         if (dr.Read())
         {
             signature = new SmsSignatureInfo() { SignatureId = MySqlDVHelper.GetInt(dr, "SignatureId"), Content = MySqlDVHelper.GetString(dr, "Content"), ExtendNo = MySqlDVHelper.GetString(dr, "ExtendNo"), Review = MySqlDVHelper.GetBoolean(dr, "Review", false) };
         }
         dr.Close();
         return signature;
        


     }

     #endregion

     #region ISmsSignatureRepository 成员

     /// <summary>
     /// Looks up a signature by its exact Content. It returns the first matching row, or null when
     /// none match.
     /// </summary>
     public SmsSignatureInfo GetModel(string content)
     {
         StringBuilder strSql = new StringBuilder();
         strSql.Append("select SignatureId,Content,Review,ExtendNo from SmsSignature ");
         strSql.Append(" where Content=@Content");
         DbParameter[] prams = { new MySqlParameter("@Content", MySqlDbType.String, 50) };
         prams[0].Value = content;
         var dr = DBHelperFactory.DbHelper.ExcuteReader(strSql.ToString(), CommandType.Text, prams);
         SmsSignatureInfo signature = null;

         if (dr.Read())
         {
             signature = new SmsSignatureInfo() { SignatureId = MySqlDVHelper.GetInt(dr, "SignatureId"), Content = MySqlDVHelper.GetString(dr, "Content"), ExtendNo = MySqlDVHelper.GetString(dr, "ExtendNo"), Review = MySqlDVHelper.GetBoolean(dr, "Review",false) };
         }
         dr.Close();
         return signature;
     }

     #endregion

     #region IRepository<SmsSignatureInfo,int> 成员


     public IEnumerable<SmsSignatureInfo> FindAll()
     {
         throw new NotImplementedException();
     }

     #endregion

     #region ISmsSignatureRepository 成员

     public bool Exists(string content)
     {

         StringBuilder strSql = new StringBuilder();
         strSql.Append("select count(1) from SmsSignature");
         strSql.Append(" where Content=@Content");
         DbParameter[] parameters = { new MySqlParameter("@Content", MySqlDbType.String, 50) };
         parameters[0].Value = content;

         // count(1) gives the number of rows with this Content; any count above zero means it
         // exists.
         return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters)) > 0;
     }

     #endregion

     #region ISmsSignatureRepository 成员

     public bool DeleteList(string signatureIdlist)
     {
         List<string> ids = new List<string>();
         // A null list is treated as empty, which splits into one empty item that fails to parse.
         foreach (string item in (signatureIdlist ?? string.Empty).Split(','))
         {
             long signatureId;
             // Surrounding spaces and single quotes are stripped before parsing. For example, "3,
             // '7',x,,12" yields 3, 7 and 12, while x and the empty item are dropped.
             if (long.TryParse(item.Trim().Trim('\''), out signatureId))
             {
                 // Each id is written back from a parsed long, so the IN list holds only numbers
                 // and never the caller's raw text.
                 ids.Add(signatureId.ToString());
             }
         }
         // When nothing parses, the method returns false without running a query.
         if (ids.Count == 0)
         {
             return false;
         }

         StringBuilder strSql = new StringBuilder();
         strSql.Append("delete from SmsSignature ");
         // For the example above, this produces "where SignatureId in (3,7,12)".
         strSql.Append(" where SignatureId in (" + string.Join(",", ids) + ")  ");
       
         return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text);
     }

     #endregion
    }
}
