/*
 * Reads and writes SMS send records in the MySQL SMSent table through the shared
 * DBHelperFactory.DbHelper, mapping each row to SMSentInfo field by field. Reads split records
 * into two groups by GroupLogId: rows with GroupLogId of -1 are tied to shops through SMSentTrade
 * or SMSentPackage, and other rows are tied through PromotionLogs and BuyerGroup. Single-row
 * writes use MySqlParameter arrays whose positions must match the order in which values are
 * assigned. Add fills the entity's SendId from the database. Time-based queries measure from
 * DateTime.Now, so results depend on the server clock.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Repository;
using ZENRIREN.DoMain.Model.Customers;
using MySql.Data.MySqlClient;

namespace ZENRIREN.DoMain.Repository.Customers
{
    /// <summary>
    /// 数据库操作类:SMSent
    /// </summary>
    public class SMSentRepository : ISMSentRepository
    {
        #region ISMSentRepository 成员

        public string GetMaxSendTime()
        {
            // MAX over an empty table yields one row with a NULL value, not an absent row.
            object obj = DBHelperFactory.DbHelper.ExecuteScalar(@"select Max(SendTime) as SendTime from smsent", CommandType.Text);
            // A null scalar becomes an empty string. Any other value is returned as its own
            // ToString text, so callers get a formatted string rather than a DateTime.
            if (obj == null) return "";
            return obj.ToString();
        }

        public bool DeleteExpireSMS()
        {
            // The cutoff is bound as a DateTime parameter rather than formatted into the SQL text,
            // so no date-format conversion is involved.
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@SendTime",MySqlDbType.DateTime)
                                        };
            // The retention window is fixed at 20 days before the current local time. A record
            // sent 21 days ago is removed, and one sent 19 days ago is kept.
            arrParam[0].Value = DateTime.Now.AddDays(-20);
            // The multi-table DELETE removes the SMSent row together with any SMSentTrade rows
            // sharing its SendId. Because the join is LEFT, SMSent rows with no trade rows are
            // still deleted.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"DELETE S,ST FROM `SMSent` S LEFT JOIN `SMSentTrade` ST ON S.SendId=ST.SendId WHERE SendTime < @SendTime", CommandType.Text, arrParam);
        }

        public List<SMSentInfo> GetByHours(int hours)
        {
            var list = new List<SMSentInfo>();
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@SendTime",MySqlDbType.DateTime)
                                        };
            // The window is hours back from now, and the SQL keeps only rows strictly newer than
            // that. For example, hours = 3 keeps sends from the last three hours. A value of 0
            // sets the cutoff at the current moment.
            arrParam[0].Value = DateTime.Now.AddHours(-1 * hours);
            // Type 5 is written into the SQL text with string.Format, while the time limit stays a
            // parameter. Only rows with GroupLogId other than -1 are read, the same group that
            // GetByType takes through its type-5 branch.
            string sql = string.Format(@"SELECT `SendId`,`Type`,`RecName`,`RecMobile`,`Content`,`SMSTemplateId`,`SendTime`,`GroupLogId` FROM `SMSent`
                WHERE `Type` = {0} AND `SendTime` > @SendTime AND `GroupLogId` <> -1", 5);
            using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, arrParam))
            {
                while (reader.Read())
                {
                    var model = new SMSentInfo
                    {
                        SendId = MySqlDVHelper.GetInt(reader, "SendId"),
                        Type = MySqlDVHelper.GetInt(reader, "Type"),
                        RecName = MySqlDVHelper.GetString(reader, "RecName"),
                        RecMobile = MySqlDVHelper.GetString(reader, "RecMobile"),
                        Content = MySqlDVHelper.GetString(reader, "Content"),
                        SMSTemplateId = MySqlDVHelper.GetInt(reader, "SMSTemplateId"),
                        SendTime = MySqlDVHelper.GetDateTime(reader, "SendTime", DateTime.MinValue),
                        GroupLogId = MySqlDVHelper.GetInt64(reader, "GroupLogId"),
                    };
                    list.Add(model);
                }
                // The explicit Close is followed by disposal at the end of the using block, and
                // closing a reader twice is harmless.
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// Reads rows of the given type with GroupLogId -1 that have at least one SMSentPackage
        /// row, newest first.
        /// </summary>
        public List<SMSentInfo> GetByPackageType(int type)
        {
            var list = new List<SMSentInfo>();
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@Type",MySqlDbType.Int64)
                                        };
            arrParam[0].Value = type;
            // The DISTINCT subquery collapses repeated (SendId, ShopID) pairs. A send appears once
            // per distinct shop, not once per package row.
            using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"SELECT A.`SendId`,A.`Type`,A.`RecName`,A.`RecMobile`,A.`Content`,A.`SMSTemplateId`,A.`SendTime`,A.`GroupLogId`, B.`ShopID` FROM `SMSent` A
INNER JOIN (SELECT DISTINCT `SendId`,`ShopID` FROM `SMSentPackage`) B ON A.`SendId` = B.`SendId`
WHERE `Type` = @Type AND A.`GroupLogId` = -1
ORDER BY A.`SendTime` DESC", CommandType.Text, arrParam))
            {
                while (reader.Read())
                {
                    var model = new SMSentInfo
                    {
                        SendId = MySqlDVHelper.GetInt(reader, "SendId"),
                        Type = MySqlDVHelper.GetInt(reader, "Type"),
                        RecName = MySqlDVHelper.GetString(reader, "RecName"),
                        RecMobile = MySqlDVHelper.GetString(reader, "RecMobile"),
                        Content = MySqlDVHelper.GetString(reader, "Content"),
                        SMSTemplateId = MySqlDVHelper.GetInt(reader, "SMSTemplateId"),
                        SendTime = MySqlDVHelper.GetDateTime(reader, "SendTime", DateTime.MinValue),
                        ShopIdent = MySqlDVHelper.GetString(reader, "ShopID"),
                        GroupLogId = MySqlDVHelper.GetInt64(reader, "GroupLogId"),
                    };
                    list.Add(model);
                }
                reader.Close();
            }
            return list;
        }

        public List<SMSentInfo> GetByType(int type)
        {
            var list = new List<SMSentInfo>();
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@Type",MySqlDbType.Int64)
                                        };
            arrParam[0].Value = type;

            string sql;
            // Type 5 selects the join through PromotionLogs and BuyerGroup for rows with a
            // GroupLogId other than -1. Every other type joins SMSentTrade for rows with
            // GroupLogId -1. Both branches return the same column list, so one mapping loop serves
            // both.
            if (type == 5)
            {
                // These are INNER JOINs, so a type-5 send is dropped unless its GroupLogId matches
                // a PromotionLogs.LogId whose GroupId exists in BuyerGroup. ShopID here comes from
                // BuyerGroup.
                sql = @"SELECT A.`SendId`,A.`Type`,A.`RecName`,A.`RecMobile`,A.`Content`,A.`SMSTemplateId`,A.`SendTime`,A.`GroupLogId`, B.`ShopID` FROM `SMSent` A
INNER JOIN `PromotionLogs` P ON A.`GroupLogId` = P.`LogId` 
INNER JOIN `BuyerGroup` B ON P.`GroupId` = B.`GroupId`
WHERE `Type` = @Type AND A.`GroupLogId` <> -1
ORDER BY A.`SendTime` DESC";
            }
            else
            {
                // The DISTINCT subquery means a send with several trades for one shop appears once
                // for that shop. A send with no SMSentTrade row is excluded.
                sql = @"SELECT A.`SendId`,A.`Type`,A.`RecName`,A.`RecMobile`,A.`Content`,A.`SMSTemplateId`,A.`SendTime`,A.`GroupLogId`, B.`ShopID` FROM `SMSent` A
INNER JOIN (SELECT DISTINCT `SendId`,`ShopID` FROM `SMSentTrade`) B ON A.`SendId` = B.`SendId`
WHERE `Type` = @Type AND A.`GroupLogId` = -1
ORDER BY A.`SendTime` DESC";
            }
            using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, arrParam))
            {
                while (reader.Read())
                {
                    var model = new SMSentInfo
                    {
                        SendId = MySqlDVHelper.GetInt(reader, "SendId"),
                        Type = MySqlDVHelper.GetInt(reader, "Type"),
                        RecName = MySqlDVHelper.GetString(reader, "RecName"),
                        RecMobile = MySqlDVHelper.GetString(reader, "RecMobile"),
                        Content = MySqlDVHelper.GetString(reader, "Content"),
                        SMSTemplateId = MySqlDVHelper.GetInt(reader, "SMSTemplateId"),
                        SendTime = MySqlDVHelper.GetDateTime(reader, "SendTime", DateTime.MinValue),
                        ShopIdent = MySqlDVHelper.GetString(reader, "ShopID"),
                        GroupLogId = MySqlDVHelper.GetInt64(reader, "GroupLogId"),
                    };
                    list.Add(model);
                }
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="sendIdlist"></param>
        /// <returns></returns>
        public bool DeleteList(string sendIdlist)
        {
            var ids = new List<string>();
            // A null input is treated as empty, so it ends in the no-ids early return instead of
            // throwing.
            foreach (string part in (sendIdlist ?? "").Split(','))
            {
                int id;
                // Each comma-separated piece is trimmed and must parse as an int. Anything else is
                // silently skipped. For example, "3, 7,x,,12" yields 3, 7 and 12.
                if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
            }
            // When nothing parses, no statement is sent and the method reports false.
            if (ids.Count == 0) return false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SMSent ");
            // The ids are written back from parsed integers, so only integer text reaches the IN
            // list. The example above becomes "where SendId in (3,7,12)".
            strSql.Append(" where SendId in (" + string.Join(",", ids) + ")  ");
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Save(SMSentInfo entity)
        {
            // Every column is overwritten from the entity, keyed by SendId. Fields left at default
            // values are stored as those defaults, not skipped.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SMSent set ");
            strSql.Append("Type=@Type,");
            strSql.Append("RecName=@RecName,");
            strSql.Append("RecMobile=@RecMobile,");
            strSql.Append("Content=@Content,");
            strSql.Append("SMSTemplateId=@SMSTemplateId,");
            strSql.Append("SendTime = @SendTime,");
            strSql.Append("GroupLogId = @GroupLogId");
            strSql.Append(" where SendId=@SendId");
            // The array order must match the index-based assignments below. Inserting a parameter
            // in the middle shifts every later Value onto the wrong placeholder.
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@Type",MySqlDbType.Int64),
					new MySqlParameter("@RecName",MySqlDbType.String,50),
					new MySqlParameter("@RecMobile",MySqlDbType.String,50),
					new MySqlParameter("@Content",MySqlDbType.String,255),
					new MySqlParameter("@SMSTemplateId",MySqlDbType.Int64,4),
					new MySqlParameter("@SendTime",MySqlDbType.DateTime),
					new MySqlParameter("@GroupLogId",MySqlDbType.Int64),
					new MySqlParameter("@SendId",MySqlDbType.Int64)};
            arrParam[0].Value = entity.Type;
            arrParam[1].Value = entity.RecName;
            arrParam[2].Value = entity.RecMobile;
            arrParam[3].Value = entity.Content;
            arrParam[4].Value = entity.SMSTemplateId;
            arrParam[5].Value = entity.SendTime;
            arrParam[6].Value = entity.GroupLogId;
            arrParam[7].Value = entity.SendId;
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, arrParam);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(SMSentInfo entity)
        {
            // The INSERT and the SELECT LAST_INSERT_ID() are sent as one batch on one command. The
            // id read back therefore belongs to this insert's connection.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SMSent(");
            strSql.Append("Type,RecName,RecMobile,Content,SMSTemplateId,`SendTime`,`GroupLogId`)");
            strSql.Append(" values (");
            // LAST_INSERT_ID() is evaluated once per returned row. LIMIT 1 keeps the scalar to a
            // single value, and the row just inserted guarantees at least one row exists.
            strSql.Append("@Type,@RecName,@RecMobile,@Content,@SMSTemplateId,@SendTime,@GroupLogId); SELECT LAST_INSERT_ID() FROM `SMSent` limit 1;");
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@Type",MySqlDbType.Int64),
					new MySqlParameter("@RecName",MySqlDbType.String,50),
					new MySqlParameter("@RecMobile",MySqlDbType.String,50),
					new MySqlParameter("@Content",MySqlDbType.String,255),
					new MySqlParameter("@SMSTemplateId",MySqlDbType.Int64),
					new MySqlParameter("@SendTime",MySqlDbType.DateTime),
					new MySqlParameter("@GroupLogId",MySqlDbType.Int64)};
            arrParam[0].Value = entity.Type;
            arrParam[1].Value = entity.RecName;
            arrParam[2].Value = entity.RecMobile;
            arrParam[3].Value = entity.Content;
            arrParam[4].Value = entity.SMSTemplateId;
            arrParam[5].Value = entity.SendTime;
            arrParam[6].Value = entity.GroupLogId;
            // Convert.ToInt32 turns a null scalar into 0. It throws if the value is outside the
            // int range.
            entity.SendId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(), CommandType.Text, arrParam));
            // Success means a positive generated id. The entity's SendId has already been
            // overwritten, even when the result is false.
            return entity.SendId > 0;
        }

        /// <summary>
        /// Only entity.SendId is used. The other fields are ignored when choosing the row to
        /// delete.
        /// </summary>
        public bool Remove(SMSentInfo entity)
        {
            var strSql = new StringBuilder();
            strSql.Append("delete from SMSent ");
            strSql.Append(" where SendId=@SendId");
            MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@SendId",MySqlDbType.Int64,4)};
            arrParam[0].Value = entity.SendId;
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, arrParam);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        public void Add(List<SMSentInfo> list)
        {
            // Each item gets its own INSERT and its own call. Unlike the single Add, no generated
            // id is read back, so every item's SendId stays as it was. A null list throws at the
            // foreach.
            foreach (SMSentInfo info in list)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SMSent(");
                strSql.Append("Type,RecName,RecMobile,Content,SMSTemplateId,`SendTime`,`GroupLogId`)");
                strSql.Append(" values (");
                // No LAST_INSERT_ID select is appended here, because the result of each call is
                // not used.
                strSql.Append("@Type,@RecName,@RecMobile,@Content,@SMSTemplateId,@SendTime,@GroupLogId)");
                MySqlParameter[] arrParam = new MySqlParameter[]{
					new MySqlParameter("@Type",MySqlDbType.Int64),
					new MySqlParameter("@RecName",MySqlDbType.String,50),
					new MySqlParameter("@RecMobile",MySqlDbType.String,50),
					new MySqlParameter("@Content",MySqlDbType.String,255),
					new MySqlParameter("@SMSTemplateId",MySqlDbType.Int64),
					new MySqlParameter("@SendTime",MySqlDbType.DateTime),
					new MySqlParameter("@GroupLogId",MySqlDbType.Int64)};
                arrParam[0].Value = info.Type;
                arrParam[1].Value = info.RecName;
                arrParam[2].Value = info.RecMobile;
                arrParam[3].Value = info.Content;
                arrParam[4].Value = info.SMSTemplateId;
                arrParam[5].Value = info.SendTime;
                arrParam[6].Value = info.GroupLogId;
                DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, arrParam);
            }
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from SMSent");
            strSql.Append(" where SendId=@SendId ");
            MySqlParameter[] p = new MySqlParameter[]{
					new MySqlParameter("@SendId",MySqlDbType.Int64,4)};
            p[0].Value = id;
            // COUNT(1) returns 0 when no row matches, so a missing id gives false rather than a
            // null scalar.
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(), CommandType.Text, p)) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SMSentInfo FindBy(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SendId,Type,RecName,RecMobile,Content,SMSTemplateId,`SendTime`,`GroupLogId` from SMSent ");
            strSql.Append(" where SendId=@SendId");
            MySqlParameter[] p = new MySqlParameter[]{
					new MySqlParameter("@SendId",MySqlDbType.Int64)			};
            p[0].Value = id;
            // The reader is closed explicitly at the end, not through a using block.
            DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(strSql.ToString(), CommandType.Text, p);
            SMSentInfo model = null;
            // Only the first row is read. SendId is the WHERE key, so at most one row is expected.
            // With no match, model stays null and the method returns null.
            if (reader.Read())
            {
                model = new SMSentInfo
                {
                    SendId = MySqlDVHelper.GetInt(reader, "SendId"),
                    Type = MySqlDVHelper.GetInt(reader, "Type"),
                    RecName = MySqlDVHelper.GetString(reader, "RecName"),
                    RecMobile = MySqlDVHelper.GetString(reader, "RecMobile"),
                    Content = MySqlDVHelper.GetString(reader, "Content"),
                    SMSTemplateId = MySqlDVHelper.GetInt(reader, "SMSTemplateId", 0),
                    SendTime = MySqlDVHelper.GetDateTime(reader, "SendTime", DateTime.MinValue),
                    GroupLogId = MySqlDVHelper.GetInt64(reader, "GroupLogId"),
                };
            }
            reader.Close();
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IEnumerable<SMSentInfo> GetList(string strWhere)
        {
            var strSql = new StringBuilder();
            strSql.Append("select SendId,Type,RecName,RecMobile,Content,SMSTemplateId, `SendTime`,`GroupLogId` ");
            strSql.Append(" FROM SMSent ");
            // strWhere must be non-null, since Trim is called on it. Blank or whitespace-only text
            // reads the whole table. Otherwise the text is appended as raw SQL after "where", so
            // it must be valid MySQL written by the caller.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The whole result is loaded into a DataTable before the first item is yielded, so
            // memory grows with the row count even though items are handed out one at a time.
            using (DataTable dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(strSql.ToString(), CommandType.Text))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    var model = new SMSentInfo
                    {
                        SendId = MySqlDVHelper.GetInt(dr, "SendId"),
                        Type = MySqlDVHelper.GetInt(dr, "Type"),
                        RecName = MySqlDVHelper.GetString(dr, "RecName"),
                        RecMobile = MySqlDVHelper.GetString(dr, "RecMobile"),
                        Content = MySqlDVHelper.GetString(dr, "Content"),
                        SMSTemplateId = MySqlDVHelper.GetInt(dr, "SMSTemplateId", 0),
                        SendTime = MySqlDVHelper.GetDateTime(dr, "SendTime", DateTime.MinValue),
                        GroupLogId = MySqlDVHelper.GetInt64(dr, "GroupLogId"),
                    };
                    yield return model;
                }
            }
        }
        #endregion
        /// <summary>
        /// An empty filter makes GetList skip the WHERE clause and return every SMSent row, loaded
        /// lazily.
        /// </summary>
        public IEnumerable<SMSentInfo> FindAll() { return GetList(""); }
    }
}
