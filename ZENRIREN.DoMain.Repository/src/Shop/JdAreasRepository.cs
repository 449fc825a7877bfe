/*
 * Maps rows of the JdAreas table to JdAreas entities and back through parameterized MySQL commands
 * run by the shared DBHelperFactory.DbHelper. Every read query selects the same five columns, and
 * each row becomes an entity in CreateJdAreas. AreaId is the key throughout: callers supply it on
 * insert, and updates, deletes and single lookups filter on it. FindAll streams rows lazily, while
 * FindByLevel buffers them into a list before returning.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// 仓储：京东地区
    /// 时间：2014-12-28 20:26:43
    /// </summary>
    public class JdAreasRepository : IJdAreasRepository
    {

        #region 增、删、改
        /// <summary>
        /// Updates the row whose AreaId matches the entity. AreaId appears only in the WHERE
        /// clause, so this cannot change an area's key.
        /// </summary>
        public bool Save(JdAreas entity)
        {
            DbParameter[] parameters = 
            {
                new MySqlParameter("@Status",MySqlDbType.Int32) { Value=entity.Status},
				new MySqlParameter("@AreaName",MySqlDbType.VarChar,100){ Value=entity.AreaName},
				new MySqlParameter("@Level",MySqlDbType.Int32) { Value=entity.Level},
				new MySqlParameter("@ParentId",MySqlDbType.Int32) { Value=entity.ParentId},
				new MySqlParameter("@AreaId",MySqlDbType.Int32) { Value=entity.AreaId}
			
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery("update `JdAreas` set `Status`=@Status,`AreaName`=@AreaName,`Level`=@Level,`ParentId`=@ParentId  where AreaId=@AreaId ", System.Data.CommandType.Text, parameters);
        }

        /// <summary>
        /// Inserts AreaId explicitly rather than letting the database generate it, so the caller
        /// must supply a key that is not already used.
        /// </summary>
        public bool Add(JdAreas entity)
        {
            DbParameter[] parameters = {
                new MySqlParameter("@AreaId",MySqlDbType.Int32) { Value=entity.AreaId},
				new MySqlParameter("@Status",MySqlDbType.Int32) { Value=entity.Status},
				new MySqlParameter("@AreaName",MySqlDbType.VarChar,100){ Value=entity.AreaName},
				new MySqlParameter("@Level",MySqlDbType.Int32) { Value=entity.Level},
				new MySqlParameter("@ParentId",MySqlDbType.Int32) { Value=entity.ParentId}
			};
            return DBHelperFactory.DbHelper.ExecuteNonQuery("insert  `JdAreas`(`AreaId`,`Status`,`AreaName`,`Level`,`ParentId`) values(@AreaId,@Status,@AreaName,@Level,@ParentId)", System.Data.CommandType.Text, parameters);

        }

        /// <summary>
        /// Only entity.AreaId is read; the other fields play no part in choosing the row to delete.
        /// </summary>
        public bool Remove(JdAreas entity)
        {
            DbParameter parameter = new MySqlParameter("@AreaId", MySqlDbType.Int32) { Value = entity.AreaId };
            return DBHelperFactory.DbHelper.ExecuteNonQuery("delete from `JdAreas` where AreaId=@AreaId", System.Data.CommandType.Text, parameter);
        }
        #endregion

        #region 仓储接口基础方法


        public bool Exists(int id)
        {
            DbParameter parameter = new MySqlParameter("@AreaId", MySqlDbType.Int32) { Value = id };
            // ExecuteScalar returns count(1) as an object, so it is converted to int first; any
            // count above zero means the area exists.
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar("select count(1) from `JdAreas` where AreaId=@AreaId", System.Data.CommandType.Text, parameter)) > 0;

        }

        /// <summary>
        /// Returns the first matching row, or null when no row has this AreaId.
        /// </summary>
        public JdAreas FindBy(int id)
        {
            DbParameter parameter = new MySqlParameter("@AreaId", MySqlDbType.Int32) { Value = id };
            JdAreas item = null;
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader("select `AreaId`,`Status`,`AreaName`,`Level`,`ParentId` FROM `JdAreas` where AreaId=@AreaId", System.Data.CommandType.Text, parameter))
            {
                if (reader.Read())
                {
                    item = CreateJdAreas(reader);
                }

                reader.Close();
            }
            return item;
        }


        /// <summary>
        /// Shared row mapper for every read method, so each SELECT here must return these five
        /// columns by name.
        /// </summary>
        private JdAreas CreateJdAreas(DbDataReader reader)
        {
            var item = new JdAreas();
            item.AreaId = MySqlDVHelper.GetInt(reader, "AreaId");
            item.Status = MySqlDVHelper.GetInt(reader, "Status");
            item.AreaName = MySqlDVHelper.GetString(reader, "AreaName");
            item.Level = MySqlDVHelper.GetInt(reader, "Level");
            item.ParentId = MySqlDVHelper.GetInt(reader, "ParentId");
            return item;
        }
        /// <summary>
        /// This is an iterator, so the query only runs when enumeration starts, and it runs again
        /// on each new enumeration. The reader stays open between items until enumeration finishes
        /// or the enumerator is disposed.
        /// </summary>
        public IEnumerable<JdAreas> FindAll()
        {
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader("select `AreaId`,`Status`,`AreaName`,`Level`,`ParentId` FROM `JdAreas`", System.Data.CommandType.Text))
            {
                while (reader.Read())
                {
                    yield return CreateJdAreas(reader);
                }

                // This line is reached only when every row has been read; if the caller stops
                // early, disposing the enumerator still disposes the reader through the using
                // block.
                reader.Close();
            }
        }

        /// <summary>
        /// Unlike FindAll, this reads every matching row into a list, so the reader is closed
        /// before the method returns. An unknown level gives an empty list, not null.
        /// </summary>
        public IEnumerable<JdAreas> FindByLevel(int level)
        {
            DbParameter parameter = new MySqlParameter("@Level", MySqlDbType.Int32) { Value = level };
            List<JdAreas> list = new List<JdAreas>();
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader("select `AreaId`,`Status`,`AreaName`,`Level`,`ParentId` FROM `JdAreas` where `Level`=@Level", System.Data.CommandType.Text, parameter))
            {
                while (reader.Read())
                {
                    list.Add(CreateJdAreas(reader));
                }
                reader.Close();
            }
            return list;
        }

        #endregion
    }
}
