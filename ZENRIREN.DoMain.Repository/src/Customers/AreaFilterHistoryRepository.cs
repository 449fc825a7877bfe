/*
 * Stores and lists saved area-filter entries (name, filter text and creation time) in the
 * areaFilterHistory table through DBHelperFactory.DbHelper. Add writes a row and copies the
 * generated id back into the entity, and Remove later deletes by that id. FindAll streams every
 * row as it is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Repository.Customers
{
	public class AreaFilterHistoryRepository : IAreaFilterHistoryRepository, IRepository<AreaFilterHistory, int>, IReadOnlyRepository<AreaFilterHistory, int>
	{
		public bool Save(AreaFilterHistory entity)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<AreaFilterHistory> FindAll()
		{
			string sql = "select * from  `areaFilterHistory`";

			// The iterator runs lazily: no query is sent until enumeration begins, and the reader
			// stays open until the loop ends or the enumerator is disposed.
			using (DbDataReader dbDataReader = DBHelperFactory.DbHelper.ExcuteReader(sql, CommandType.Text, new DbParameter[0]))
			{
				while (dbDataReader.Read())
				{
					// A NULL CreateTime or Id makes Convert throw InvalidCastException. A NULL
					// Name or Filter becomes "" because DBNull.ToString() returns an empty string.
					yield return new AreaFilterHistory
					{
                        CreateTime = Convert.ToDateTime(dbDataReader["CreateTime"]),
						Filter = dbDataReader["Filter"].ToString(),
						Name = dbDataReader["Name"].ToString(),
                        Id = Convert.ToInt64(dbDataReader["Id"])
					};
				}
				dbDataReader.Close();
			}
			yield break;
		}

		public bool Add(AreaFilterHistory entity)
		{
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Name", MySqlDbType.VarChar, 50),
				new MySqlParameter("@Filter", MySqlDbType.VarChar, 300),
				new MySqlParameter("@CreateTime", MySqlDbType.DateTime)
			};
			// Null Name and Filter are stored as empty strings, while CreateTime is written as
			// given.
			parameters[0].Value = (entity.Name ?? "");
			parameters[1].Value = (entity.Filter ?? "");
			parameters[2].Value = entity.CreateTime;
			long num = Convert.ToInt64(DBHelperFactory.DbHelper.ExecuteScalar("insert into `areaFilterHistory`(`Name`,`Filter`,`CreateTime`) values(@Name,@Filter,@CreateTime); SELECT LAST_INSERT_ID() FROM `areaFilterHistory` limit 1;", CommandType.Text, parameters));
			bool flag = num > 0L;
			bool result;
			// Id is set only when the generated id is positive, so on false the entity keeps its
			// old Id.
			if (flag)
			{
				entity.Id = num;
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Remove(AreaFilterHistory entity)
		{
			MySqlParameter id = new MySqlParameter("@Id", MySqlDbType.Int64)
			{
				Value = entity.Id
			};
			// Deletes by Id alone, and the entity's other fields are ignored.
			return DBHelperFactory.DbHelper.ExecuteNonQuery(" delete from `areaFilterHistory` where `Id` = @Id", CommandType.Text, new DbParameter[]
			{
				id
			});
		}

		public bool Exists(int id)
		{
			throw new NotSupportedException();
		}

		public AreaFilterHistory FindBy(int id)
		{
			throw new NotSupportedException();
		}
	}
}
