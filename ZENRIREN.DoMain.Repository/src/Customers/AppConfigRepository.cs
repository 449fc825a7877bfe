/*
 * Reads and writes key/value settings rows in the appconfig table through the shared
 * DBHelperFactory.DbHelper. Each call builds a MySqlParameter array and sends one parameterized
 * statement. Lookups map a row's ConfigId, Key, Value and ShopIdnet columns into an AppConfig. Add
 * writes the three text columns and reads back the generated id, while Save and DeleteByKey pick
 * rows by Key alone. The class holds no fields, so no state carries over between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Repository.Customers
{
	public class AppConfigRepository : IAppConfigRepository, IRepository<AppConfig, int>, IReadOnlyRepository<AppConfig, int>
	{
		public AppConfig GetByKey(string key)
		{
            DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Key", MySqlDbType.VarChar, 50)
				{
					Value = key
				}
			};
			// Stays null when no row has this key, so callers must test for null. With no ORDER
			// BY, the server decides which of several rows sharing the key (for example one per
			// shop) is read.
			AppConfig result = null;
			using (DbDataReader dbDataReader = DBHelperFactory.DbHelper.ExcuteReader(" select  *  from  `appconfig` where `Key`=@Key  ", CommandType.Text, parameters))
			{
				if (dbDataReader.Read())
				{
					result = new AppConfig
					{
						ConfigId = MySqlDVHelper.GetInt(dbDataReader, "ConfigId"),
						Key = MySqlDVHelper.GetString(dbDataReader, "Key"),
						Value = MySqlDVHelper.GetString(dbDataReader, "Value"),
						ShopIdnet = MySqlDVHelper.GetString(dbDataReader, "ShopIdnet")
					};
				}
				dbDataReader.Close();
			}
			return result;
		}

		/// <summary>
		/// Narrows the lookup to one shop: both Key and ShopIdnet must match, and null is returned
		/// when that pair has no row.
		/// </summary>
		public AppConfig GetByKey(string key, string shopIdent)
		{
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Key", MySqlDbType.VarChar, 50)
				{
					Value = key
				},
				new MySqlParameter("@ShopIdnet", MySqlDbType.VarChar, 50)
				{
					Value = shopIdent
				}
			};
			AppConfig result = null;
			using (DbDataReader dbDataReader = DBHelperFactory.DbHelper.ExcuteReader(" select  *  from  `appconfig` where `Key`=@Key and ShopIdnet=@ShopIdnet ", CommandType.Text, parameters))
			{
				if (dbDataReader.Read())
				{
					result = new AppConfig
					{
						ConfigId = MySqlDVHelper.GetInt(dbDataReader, "ConfigId"),
						Key = MySqlDVHelper.GetString(dbDataReader, "Key"),
						Value = MySqlDVHelper.GetString(dbDataReader, "Value"),
						ShopIdnet = MySqlDVHelper.GetString(dbDataReader, "ShopIdnet")
					};
				}
				dbDataReader.Close();
			}
			return result;
		}

		public bool ExistsByKey(string key)
		{
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Key", MySqlDbType.VarChar, 50)
				{
					Value = key
				}
			};
			// count(0) counts every matching row because the constant 0 is never null, so a row
			// for the key in any shop makes this true.
			return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar("select count(0) from `appconfig` where `Key`=@Key ", CommandType.Text, parameters)) > 0;
		}

		public bool Add(AppConfig entity)
		{
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Key", MySqlDbType.VarChar, 50)
				{
					Value = entity.Key
				},
				new MySqlParameter("@Value", MySqlDbType.String)
				{
					Value = entity.Value
				},
				new MySqlParameter("@ShopIdnet", MySqlDbType.VarChar, 50)
				{
					Value = entity.ShopIdnet
				}
			};
			// The insert yields no result set, so the scalar comes from the trailing SELECT. The
			// row just inserted keeps the table non-empty, so limit 1 returns exactly one
			// LAST_INSERT_ID value.
			string sql = " insert  `appconfig`(`Key`,`Value`,`ShopIdnet`)  values(@Key,@Value,@ShopIdnet);  SELECT LAST_INSERT_ID() FROM appconfig limit 1;";
			// ConfigId is overwritten even when the returned id is 0, and the method then returns
			// false.
			entity.ConfigId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, CommandType.Text, parameters));
			return entity.ConfigId > 0;
		}

		public bool DeleteByKey(string key)
		{
			MySqlParameter parm = new MySqlParameter("@Key", MySqlDbType.VarChar, 50)
			{
				Value = key
			};
			// Removes the key's rows for every shop, since ShopIdnet is not part of the condition.
			return DBHelperFactory.DbHelper.ExecuteNonQuery(" delete  from  `appconfig` where `Key` = @Key", CommandType.Text, new DbParameter[]
			{
				parm
			});
		}

		public bool Save(AppConfig entity)
		{
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@Value", MySqlDbType.String)
				{
					Value = entity.Value
				},
				new MySqlParameter("@ShopIdnet", MySqlDbType.VarChar, 50)
				{
					Value = entity.ShopIdnet
				},
				new MySqlParameter("@Key", MySqlDbType.VarChar, 50)
				{
					Value = entity.Key
				}
			};
			// Matches on Key only, so every row with this key takes the new Value and ShopIdnet.
			// ConfigId is not used to pick the row.
			return DBHelperFactory.DbHelper.ExecuteNonQuery(" update  `appconfig` set `Value`=@Value,`ShopIdnet`=@ShopIdnet  where `Key`=@Key", CommandType.Text, parameters);
		}

		public bool DeleteByKey(string key, string shopIdent)
		{
			throw new NotSupportedException();
		}

		public bool Remove(AppConfig entity)
		{
			throw new NotSupportedException();
		}

		public bool Exists(int id)
		{
			throw new NotSupportedException();
		}

		public AppConfig FindBy(int id)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<AppConfig> FindAll()
		{
			throw new NotSupportedException();
		}
	}
}
