/*
 * Stores Notification objects in the `Notification` table through DBHelperFactory.DbHelper. Add
 * lets the database assign the Id and copies it back onto the entity, and Save and Remove later
 * use that Id to find the row. FindBy and FindAll only see rows with IsReader = 0, so once a
 * notification is saved with IsReader true they no longer return it. Times go in as Int64 through
 * TimeParse.ToTimeStamp and come back through ToDateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Systems;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.Common;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Repository.Systems
{
    public class NotificationRepository : INotificationRepository
    {
        #region IRepository<Notification,long> 成员
        /// <summary>
        /// Updates the row with entity.Id. NotificationType is not in the statement, so it keeps
        /// the value written by Add.
        /// </summary>
        public bool Save(Notification entity)
        {
            DbParameter[] param = new DbParameter[]
            {
                 new MySqlParameter("@IsReader", MySqlDbType.Bit){Value=entity.IsReader}, 
                new MySqlParameter("@Content", MySqlDbType.VarChar, 2000){Value=entity.Content??""}, 
                new MySqlParameter("@Title", MySqlDbType.VarChar, 255){Value=entity.Title??""}, 
                new MySqlParameter("@NotificationTime", MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.NotificationTime)}, 
                new MySqlParameter("@IsRepeat", MySqlDbType.Bit){Value=entity.IsRepeat},  
                new MySqlParameter("@Id", MySqlDbType.Int64){Value=entity.Id} 

            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"update `Notification` set  `IsReader`=@IsReader,`Content`=@Content,`Title`=@Title,`NotificationTime`=@NotificationTime,`IsRepeat`=@IsRepeat  where `Id`=@Id ", CommandType.Text, param);
            
        }
        /// <summary>
        /// There is no Id parameter because the database supplies the Id, which is read back below.
        /// </summary>
        public bool Add(Notification entity)
        {
            DbParameter[] param = new DbParameter[]
            {
                 new MySqlParameter("@Title", MySqlDbType.VarChar, 255){Value=entity.Title??""}
                , new MySqlParameter("@Content", MySqlDbType.VarChar, 2000){Value=entity.Content??""}
                , new MySqlParameter("@IsReader", MySqlDbType.Bit){Value=entity.IsReader}
                , new MySqlParameter("@NotificationTime", MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.NotificationTime)}
                , new MySqlParameter("@NotificationType", MySqlDbType.Int32){Value=entity.NotificationType}
                , new MySqlParameter("@IsRepeat", MySqlDbType.Bit){Value=entity.IsRepeat} 
            };
            // The insert and the SELECT LAST_INSERT_ID() run as one command. The scalar that comes
            // back is converted to long and kept on entity, so later Save and Remove calls can
            // find the row.
            entity.Id = Convert.ToInt64(DBHelperFactory.DbHelper.ExecuteScalar(
                @" insert  `Notification`(`Title`,`Content`,`IsReader`,`NotificationTime`,`NotificationType`,`IsRepeat`)  values(@Title,@Content,@IsReader,@NotificationTime,@NotificationType,@IsRepeat);  SELECT LAST_INSERT_ID() FROM  `Notification` limit 1;",
                                                            CommandType.Text, param));
            // True only when the returned Id is positive, so a zero result counts as failure.
            return entity.Id > 0;
        }
        public bool Remove(Notification entity)
        {
            // Deletes by Id whether or not the notification has been read.
            string sql = @" DELETE from `Notification` where `Id` = @Id";
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text,
                new MySqlParameter("@Id", MySqlDbType.Int64) { Value = entity.Id });
        }
        public bool Exists(long id)
        {
            throw new InvalidOperationException();
        }
        /// <summary>
        /// Returns null both when the Id does not exist and when that row has IsReader set, because
        /// the query filters on IsReader = 0.
        /// </summary>
        public Notification FindBy(long id)
        {
            DbParameter[] param = new DbParameter[]
            {
                new MySqlParameter("@Id", MySqlDbType.Int64){Value=id} 

            };
            var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select * from `Notification`  where IsReader = 0  and `Id`=@Id", CommandType.Text, param);
            Notification notifiaction = null;
            if (reader.Read())
            {
                notifiaction = new Notification()
                                   {
                                       Id = reader.GetInt64("Id"),
                                       Title = reader.GetString("Title"),
                                       Content = reader.GetString("Content"),
                                       IsReader = reader.GetBoolean("IsReader", false),
                                       NotificationTime =
                                           reader.GetInt64("NotificationTime").ToDateTime(),
                                       NotificationType = reader.GetInt("NotificationType"),
                                       IsRepeat = reader.GetBoolean("IsRepeat", false)

                                   };
            }
            reader.Close();
            return notifiaction;
        }

        public IEnumerable<Notification> FindAll()
        {
            // Because this is an iterator, the query only runs once enumeration begins, and each
            // new pass over the result runs it again.
            var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select * from `Notification`  where IsReader = 0 ", CommandType.Text);
            try
            {
            while (reader.Read())
                yield return new Notification()
                                   {
                                       Id = reader.GetInt64("Id"),
                                       Title = reader.GetString("Title"),
                                       Content = reader.GetString("Content"),
                                       IsReader = reader.GetBoolean("IsReader", false),
                                       NotificationTime =
                                           reader.GetInt64("NotificationTime").ToDateTime(),
                                       NotificationType =reader.GetInt("NotificationType"),
                                       IsRepeat = reader.GetBoolean("IsRepeat", false)

                                   };
            }
            finally
            {
                // Runs also when the caller stops enumerating early, since disposing the
                // enumerator runs this block.
                reader.Close();
            }
        }

        #endregion
    }
}
