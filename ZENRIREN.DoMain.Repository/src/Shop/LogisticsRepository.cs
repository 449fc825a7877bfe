/*
 * Maps rows of the Logistics table to Logistics entities and back through parameterized MySQL
 * commands run by DBHelperFactory.DbHelper. Lookup by code queries the database directly. Lookups
 * by id, including Exists and GetGetLogistics, go through FindAll and filter in memory. Add reads
 * the generated Id back into the entity, and Remove matches rows by Code rather than Id.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using MySql.Data.MySqlClient;

using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// 仓储：物流
    /// 时间：2014-12-29 20:55:22
    /// </summary>
    public class LogisticsRepository : ILogisticsRepository
    {
        /// <summary>
        /// 获取物流信息
        /// </summary>
        /// <param name="code">物流编号</param>
        /// <returns></returns>
        public Logistics GetLogisticsForCode(string code)
        {
            DbParameter[] parameters = new[] {
                new MySqlParameter("@Code",MySqlDbType.VarChar,255) {Value= code }
            };

            Logistics item = null;

            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(" select  *  from  `Logistics` where Code=@Code", System.Data.CommandType.Text, parameters))
            {
                if (reader.Read())
                {
                    item = new Logistics()
                    {
                        Id = MySqlDVHelper.GetInt(reader, "Id"),
                        Name = MySqlDVHelper.GetString(reader, "Name"),
                        Code = MySqlDVHelper.GetString(reader, "Code"),
                        RegDlyNo = MySqlDVHelper.GetString(reader, "RegDlyNo"),
                        IsEnable = MySqlDVHelper.GetBoolean(reader, "IsEnable", false),
                        IsDzEnable = MySqlDVHelper.GetBoolean(reader, "IsDzEnable", false),
                        IsPtEnable = MySqlDVHelper.GetBoolean(reader, "IsPtEnable", false)
                    };
                }

                reader.Close();
            }


            return item;
        }

        /// <summary>
        /// Thin alias that delegates straight to FindBy.
        /// </summary>
        public Logistics GetGetLogistics(int id)
        {
            return FindBy(id);
        }

        /// <summary>
        /// Streams the whole table through FindAll and filters in memory, so cost grows with the
        /// table's size. FirstOrDefault stops at the first match, which disposes the iterator and
        /// its reader. Returns null when no Id matches.
        /// </summary>
        public Logistics FindBy(int id)
        {
            return FindAll().FirstOrDefault(r => r.Id == id);
        }

        public bool Exists(int id)
        {
            // Uses the same full-table scan as FindBy instead of a COUNT query.
            return FindBy(id) != null;
        }

        /// <summary>
        /// Updates the row matched by Id. A null RegDlyNo is stored as an empty string, while Code
        /// is passed as it is.
        /// </summary>
        public bool Save(Logistics entity)
        {
            DbParameter[] parameters = 
            {                
                new MySqlParameter("@Name",MySqlDbType.VarChar,100){Value=entity.Name},
                new MySqlParameter("@Code",MySqlDbType.VarChar,50){Value=entity.Code },
				new MySqlParameter("@RegDlyNo",MySqlDbType.VarChar,500){ Value=entity.RegDlyNo ?? "" },
				new MySqlParameter("@IsEnable",MySqlDbType.Bit){ Value=entity.IsEnable },
                new MySqlParameter("@IsDzEnable",MySqlDbType.Bit){ Value=entity.IsDzEnable },
                new MySqlParameter("@IsPtEnable",MySqlDbType.Bit){ Value=entity.IsPtEnable },
				new MySqlParameter("@Id",MySqlDbType.Int32) { Value=entity.Id }
            };
            // Name, Code, RegDlyNo and the three enable flags are all written.
            return DBHelperFactory.DbHelper.ExecuteNonQuery("update `logistics` set `Name`=@Name,`Code`=@Code,`RegDlyNo`=@RegDlyNo,`IsEnable`=@IsEnable,`IsDzEnable`=@IsDzEnable,`IsPtEnable`=@IsPtEnable  where Id=@Id ", System.Data.CommandType.Text, parameters);
        }

        /// <summary>
        /// Null Code and RegDlyNo values are stored as empty strings. Id is not sent because the
        /// database generates it.
        /// </summary>
        public bool Add(Logistics entity)
        {
            DbParameter[] parameters = {
				new MySqlParameter("@Name",MySqlDbType.VarChar,100){ Value=entity.Name},
				new MySqlParameter("@Code",MySqlDbType.VarChar,50){ Value=entity.Code ?? "" },
				new MySqlParameter("@RegDlyNo",MySqlDbType.VarChar,500){ Value=entity.RegDlyNo ?? "" },
				new MySqlParameter("@IsEnable",MySqlDbType.Bit){ Value=entity.IsEnable },
                new MySqlParameter("@IsDzEnable",MySqlDbType.Bit){ Value=entity.IsDzEnable },
                new MySqlParameter("@IsPtEnable",MySqlDbType.Bit){ Value=entity.IsPtEnable }
};
            // The INSERT and SELECT LAST_INSERT_ID() run as one command. The INSERT returns no
            // result set, so ExecuteScalar picks up the new Id from the SELECT. Example: if the
            // database assigns Id 7, returnId is 7.
            int returnId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(" insert  `logistics`(`Name`,`Code`,`RegDlyNo`,`IsEnable`,`IsDzEnable`,`IsPtEnable`)  values(@Name,@Code,@RegDlyNo,@IsEnable,@IsDzEnable,@IsPtEnable);  SELECT LAST_INSERT_ID() FROM logistics limit 1;", System.Data.CommandType.Text, parameters));

            //为实体Id重新赋值
            entity.Id = returnId;
            // Success is judged by the generated Id, not by a row count, so any positive Id counts
            // as a successful insert.
            return returnId > 0;
        }
        /// <summary>
        /// Deletes by Code, not by Id, so every row sharing entity.Code is removed, whatever
        /// entity.Id holds.
        /// </summary>
        public bool Remove(Logistics entity)
        {
            DbParameter parameter = new MySqlParameter("@Code", MySqlDbType.VarChar, 50) { Value = entity.Code };

            string sql = " DELETE from `logistics` where `Code` = @Code";

            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, parameter);

        }

        /// <summary>
        /// Lazy iterator: the SELECT * runs when enumeration begins and again on each new
        /// enumeration. Columns are read by name, so their order in the table does not matter.
        /// </summary>
        public IEnumerable<Logistics> FindAll()
        {
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(" select  *  from  `Logistics` ", System.Data.CommandType.Text))
            {
                while (reader.Read())
                {
                    yield return new Logistics()
                    {
                        Id = MySqlDVHelper.GetInt(reader, "Id"),
                        Name = MySqlDVHelper.GetString(reader, "Name"),
                        Code = MySqlDVHelper.GetString(reader, "Code"),
                        RegDlyNo = MySqlDVHelper.GetString(reader, "RegDlyNo"),
                        IsEnable = MySqlDVHelper.GetBoolean(reader, "IsEnable", false),
                        IsDzEnable = MySqlDVHelper.GetBoolean(reader, "IsDzEnable", false),
                        IsPtEnable = MySqlDVHelper.GetBoolean(reader, "IsPtEnable", false),
                    };
                }

                reader.Close();
            }
        }
    }
}
