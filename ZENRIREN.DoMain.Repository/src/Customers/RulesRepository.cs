/*
 * Maps rows of the `Rules` table to Rules entities in MySQL through the shared
 * DBHelperFactory.DbHelper, with each call building its own SQL and parameters. Add inserts a row
 * and writes the generated key back into the entity. Save rewrites every editable column of the
 * row matching entity.Id, Remove deletes by Id, and FindAll streams all rows. No state is kept
 * between calls, so an entity only carries a usable Id after Add or after being read by FindAll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Repository.Customers
{
	public class RulesRepository : IRulesRepository
	{
		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Save(Model.Customers.Rules entity)
		{
			// Every column except Id is written, so a field left unset on the entity overwrites
			// the stored value. Id only selects the row, and if no row matches, nothing changes.
			var sbSql = @" update  `Rules` set `ProvinceName`=@ProvinceName,`CityName`=@CityName,`AreaName`=@AreaName,`TemplateName`=@TemplateName,`Priority`=@Priority,`NoSendAdd`=@NoSendAdd,`TmpData`=@TmpData,`IsCustomer`=@IsCustomer   where `Id`=@Id";
			
			// Null strings are sent as empty strings, so a null field is stored as "" rather than
			// as NULL.
			MySqlParameter[] arrParms = new MySqlParameter[]{
						new MySqlParameter("@ProvinceName",MySqlDbType.String){ Value = entity.ProvinceName ?? ""},
						new MySqlParameter("@CityName",MySqlDbType.VarChar,50){ Value = entity.CityName ?? ""},
						new MySqlParameter("@AreaName",MySqlDbType.VarChar,50){ Value = entity.AreaName ?? ""},
						new MySqlParameter("@TemplateName",MySqlDbType.VarChar,50){ Value = entity.TemplateName ?? ""},
						new MySqlParameter("@Priority",MySqlDbType.Int32){ Value = entity.Priority },
						new MySqlParameter("@NoSendAdd",MySqlDbType.VarChar,500){ Value = entity.NoSendAdd ?? ""},
						new MySqlParameter("@TmpData",MySqlDbType.VarChar,1000){ Value = entity.TmpData ?? ""},
						new MySqlParameter("@IsCustomer",MySqlDbType.Bit){ Value = entity.IsCustomer },
						new MySqlParameter("@Id",MySqlDbType.Int64){ Value = entity.Id }
			};
			return DBHelperFactory.DbHelper.ExecuteNonQuery(sbSql, CommandType.Text, arrParms);
		}

		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Add(Model.Customers.Rules entity)
		{
			// Both statements run as one batch, so LAST_INSERT_ID() reads the key this insert
			// generated on the same connection. After the insert the table has at least one row,
			// so LIMIT 1 yields exactly one row whose single column is the new Id.
			var sbSql = @" insert  `Rules`(`ProvinceName`,`CityName`,`AreaName`,`TemplateName`,`Priority`,`NoSendAdd`,`TmpData`,`IsCustomer`)  values(@ProvinceName,@CityName,@AreaName,@TemplateName,@Priority,@NoSendAdd,@TmpData,@IsCustomer);  SELECT LAST_INSERT_ID() FROM Rules limit 1;";
			MySqlParameter[] arrParms = new MySqlParameter[]{
						new MySqlParameter("@ProvinceName",MySqlDbType.String){ Value = entity.ProvinceName ?? ""},
						new MySqlParameter("@CityName",MySqlDbType.VarChar,50){ Value = entity.CityName ?? ""},
						new MySqlParameter("@AreaName",MySqlDbType.VarChar,50){ Value = entity.AreaName ?? ""},
						new MySqlParameter("@TemplateName",MySqlDbType.VarChar,50){ Value = entity.TemplateName ?? ""},
						new MySqlParameter("@Priority",MySqlDbType.Int32){ Value = entity.Priority },
						new MySqlParameter("@NoSendAdd",MySqlDbType.VarChar,500){ Value = entity.NoSendAdd ?? ""},
						new MySqlParameter("@TmpData",MySqlDbType.VarChar,1000){ Value = entity.TmpData ?? ""},
						new MySqlParameter("@IsCustomer",MySqlDbType.Bit){ Value = entity.IsCustomer }
			};
			// ExecuteScalar returns the first column of the first row. For example, if the insert
			// generated key 42, entity.Id becomes 42 and Add returns true, while a result of 0
			// makes Add return false.
			entity.Id = System.Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sbSql, CommandType.Text, arrParms)); ;
			return (entity.Id > 0);
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Remove(Model.Customers.Rules entity)
		{
			var sbSql = string.Format(" DELETE from `Rules` where `Id` = {0}",entity.Id);
			return DBHelperFactory.DbHelper.ExecuteNonQuery(sbSql, CommandType.Text); ;
		}

		/// <summary>
		/// 根据id判断是否存在
		/// </summary>
		/// <param name="id">id</param>
		/// <returns></returns>
		public bool Exists(int id)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 根据id获取实体类
		/// </summary>
		/// <param name="id">id</param>
		/// <returns>成功返回实体类,失败返回null</returns>
		public Model.Customers.Rules FindBy(int id)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 查找所有实体类
		/// </summary>
		/// <returns>实体类对象列表</returns>
		public IEnumerable<Model.Customers.Rules> FindAll()
		{
			var sbSql = " select * from `Rules`  ";
			// Because the method is an iterator, the query only runs when the caller starts
			// enumerating. The reader stays open across yields until enumeration ends or the
			// enumerator is disposed, and the using block then closes it.
			using (var reader = DBHelperFactory.DbHelper.ExcuteReader(sbSql, CommandType.Text))
			{
				while (reader.Read())
				{
					var entity = new ZENRIREN.DoMain.Model.Customers.Rules();
					entity.Id = MySqlDVHelper.GetInt64(reader, "Id");
					entity.ProvinceName = MySqlDVHelper.GetString(reader, "ProvinceName");
					entity.CityName = MySqlDVHelper.GetString(reader, "CityName");
					entity.AreaName = MySqlDVHelper.GetString(reader, "AreaName");
					entity.TemplateName = MySqlDVHelper.GetString(reader, "TemplateName");
					// Priority falls back to 0 and IsCustomer to false through the default
					// arguments passed to the helper.
					entity.Priority = MySqlDVHelper.GetInt(reader, "Priority",0);
					entity.NoSendAdd = MySqlDVHelper.GetString(reader, "NoSendAdd");
					entity.TmpData = MySqlDVHelper.GetString(reader, "TmpData");
					entity.IsCustomer = MySqlDVHelper.GetBoolean(reader, "IsCustomer",false);
					yield return entity;
				}
				// This line is reached only after the last row has been read. If the caller stops
				// early, it is skipped and closing is left to the using disposal.
				reader.Close();
			}
		}
	}
}
