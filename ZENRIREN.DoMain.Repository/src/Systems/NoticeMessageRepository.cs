/*
 * Inserts, updates, deletes and lists rows of the NoticeMessage table through the shared
 * DBHelperFactory.DbHelper, with each call on its own connection. Writes build typed
 * MySqlParameter arrays and report success as a boolean, taken from the affected-row count or the
 * generated id. Add also writes that id back onto the entity. FindAll streams rows lazily from an
 * open reader and maps NULL columns to empty strings, zero, false or the current time. Exists and
 * FindBy throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace ZENRIREN.DoMain.Repository.Systems
{
    public class NoticeMessageRepository : ZENRIREN.DoMain.Model.Systems.INoticeMessageRepository
    {
        /// <summary>
        /// Overwrites the editable columns of the row whose NoticeId matches; PicUrl, CreateTime,
        /// Token and IsDelete keep their stored values. Returns false when no row is reported
        /// affected, for example for an unknown NoticeId.
        /// </summary>
        public bool Save(ZENRIREN.DoMain.Model.Systems.NoticeMessage entity)
        {
            DbParameter[] cmdParms =
                {
                   new MySql.Data.MySqlClient.MySqlParameter("@IsReader",MySql.Data.MySqlClient.MySqlDbType.Bit)
                   {
                      Value=entity.IsReader
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@Title",MySql.Data.MySqlClient.MySqlDbType.String)
                   {
                      Value=entity.Title
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@Content",MySql.Data.MySqlClient.MySqlDbType.String)
                   {
                      Value=entity.Content
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@LinkUrl",MySql.Data.MySqlClient.MySqlDbType.String)
                   {
                      Value=entity.LinkUrl
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@NoticeType",MySql.Data.MySqlClient.MySqlDbType.Int32)
                   {
                      Value=entity.NoticeType
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@NoticeId",MySql.Data.MySqlClient.MySqlDbType.Int64)
                   { 
                      Value=entity.NoticeId
                   }
                };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"update `NoticeMessage` set  `IsReader`=@IsReader,`Title`=@Title,`Content`=@Content,`LinkUrl`=@LinkUrl,`NoticeType`=@NoticeType   where `NoticeId`=@NoticeId ", CommandType.Text, cmdParms);
        }

        public bool Add(ZENRIREN.DoMain.Model.Systems.NoticeMessage entity)
        {
            DbParameter[] cmdParms =
                {
                   new MySql.Data.MySqlClient.MySqlParameter("@PicUrl",MySql.Data.MySqlClient.MySqlDbType.VarChar,500)
                   {
                      // A null PicUrl is stored as an empty string; the other values are passed as
                      // they are.
                      Value=entity.PicUrl==null?"":entity.PicUrl
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@NoticeType",MySql.Data.MySqlClient.MySqlDbType.Int32)
                   {
                      Value=entity.NoticeType
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@Title",MySql.Data.MySqlClient.MySqlDbType.VarChar,255)
                   {
                      Value=entity.Title
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@IsReader",MySql.Data.MySqlClient.MySqlDbType.Bit)
                   {
                      Value=entity.IsReader
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@Content",MySql.Data.MySqlClient.MySqlDbType.VarChar,2000)
                   {
                      Value=entity.Content
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@LinkUrl",MySql.Data.MySqlClient.MySqlDbType.VarChar,500)
                   {
                      Value=entity.LinkUrl
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@CreateTime",MySql.Data.MySqlClient.MySqlDbType.DateTime)
                   {
                      Value=entity.CreateTime
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@Token",MySql.Data.MySqlClient.MySqlDbType.VarChar,255)
                   {
                      Value=entity.Token
                   }, 
				   new MySql.Data.MySqlClient.MySqlParameter("@IsDelete",MySql.Data.MySqlClient.MySqlDbType.Bit)
                   {
                      Value=entity.IsDelete
                   }
                };
            // The insert and SELECT LAST_INSERT_ID() run as one command on one connection, so the
            // id is the one this insert generated. LIMIT 1 leaves a single row for ExecuteScalar,
            // and Convert.ToInt32 throws OverflowException for an id above Int32.MaxValue.
            entity.NoticeId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(" insert  `NoticeMessage`(`PicUrl`,`NoticeType`,`Title`,`IsReader`,`Content`,`LinkUrl`,`CreateTime`,`Token`,`IsDelete`)  values(@PicUrl,@NoticeType,@Title,@IsReader,@Content,@LinkUrl,@CreateTime,@Token,@IsDelete);  SELECT LAST_INSERT_ID() FROM  `NoticeMessage` limit 1;", CommandType.Text, cmdParms));
            return entity.NoticeId > 0;
        }


        /// <summary>
        /// Deletes every notice created strictly before endTime; a row stamped exactly endTime is
        /// kept. Returns false when no row was old enough to delete.
        /// </summary>
        public bool RemoveAll(DateTime endTime)
        {
            var cmdParms = new MySql.Data.MySqlClient.MySqlParameter("@CreateTime", MySql.Data.MySqlClient.MySqlDbType.DateTime) { Value = endTime };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"delete from noticemessage where CreateTime < @CreateTime", CommandType.Text, cmdParms);
        }

        public bool RemoveAll()
        {
            // No parameters are passed, so the params array is empty; on a table that is already
            // empty this returns false.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"delete from noticemessage", CommandType.Text);
        }

        /// <summary>
        /// Only entity.NoticeId is used to pick the row; the other properties are ignored.
        /// </summary>
        public bool Remove(ZENRIREN.DoMain.Model.Systems.NoticeMessage entity)
        {
            DbParameter[] cmdParms =
             {
				new MySql.Data.MySqlClient.MySqlParameter("@NoticeId",MySql.Data.MySqlClient.MySqlDbType.Int64)
				{ 
					Value=entity.NoticeId
				}
			 };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"delete FROM NoticeMessage  where `NoticeId`=@NoticeId ", CommandType.Text, cmdParms);

        }

        public bool Exists(long id)
        {
            throw new NotSupportedException();
        }

        public ZENRIREN.DoMain.Model.Systems.NoticeMessage FindBy(long id)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ZENRIREN.DoMain.Model.Systems.NoticeMessage> FindAll()
        {
            // The iterator body runs only once enumeration starts, so the connection opens on the
            // first MoveNext and stays open until the loop ends or the enumerator is disposed. A
            // caller that stops early must dispose the enumerator, which foreach does, to close
            // the reader and with it the connection.
            using (DbDataReader rdr = DBHelperFactory.DbHelper.ExcuteReader(@" select * from `NoticeMessage`  ", CommandType.Text))
            {
                while (rdr.Read())
                {
                    // Each row becomes a new entity: a NULL CreateTime is replaced by the time of
                    // reading, and NULL strings by empty strings.
                    yield return new ZENRIREN.DoMain.Model.Systems.NoticeMessage()
                    {
                        NoticeId = MySqlDVHelper.GetInt(rdr, "NoticeId"),
                        PicUrl = MySqlDVHelper.GetString(rdr, "PicUrl"),
                        NoticeType = (Model.Systems.NoticeType)MySqlDVHelper.GetInt(rdr, "NoticeType"),
                        Title = MySqlDVHelper.GetString(rdr, "Title"),
                        IsReader = MySqlDVHelper.GetBoolean(rdr, "IsReader", false),
                        Content = MySqlDVHelper.GetString(rdr, "Content"),
                        LinkUrl = MySqlDVHelper.GetString(rdr, "LinkUrl"),
                        CreateTime = MySqlDVHelper.GetDateTime(rdr, "CreateTime", DateTime.Now),
                        Token = MySqlDVHelper.GetString(rdr, "Token"),
                        IsDelete = MySqlDVHelper.GetBoolean(rdr, "IsDelete", false)
                    };
                }
                // Closing the reader also closes the connection, because ExcuteReader opened it
                // with CloseConnection.
                rdr.Close();
            }
        }
    }
}
