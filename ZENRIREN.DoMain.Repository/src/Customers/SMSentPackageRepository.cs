/*
 * Writes and reads rows of `SMSentPackage`, each linking a SendId to a ShopID and a PackageId,
 * through the shared DBHelperFactory.DbHelper. Add inserts one link per call, and GetBy returns
 * every link stored for one SendId. Only these two methods reach the database, while the other
 * repository members throw NotSupportedException. No fields are kept, so calls are independent of
 * each other.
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
	public class SMSentPackageRepository : ISMSentPackageRepository
	{
		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Save(Model.Customers.SMSentPackageInfo entity)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Add(Model.Customers.SMSentPackageInfo entity)
		{
			 // This is a plain insert with no key retrieval, so the entity is not changed and the
			 // result comes straight from ExecuteNonQuery. No duplicate check is made here.
			 StringBuilder strSql=new StringBuilder();
   				strSql.Append("insert into SMSentPackage(");
			strSql.Append("SendId,ShopID,PackageId)");
  			strSql.Append(" values (");
			strSql.Append("@SendId,@ShopID,@PackageId)");
			// The parameters are created first and filled by index below, so their order must
			// match indexes 0 to 2.
			DbParameter[] parameters = {
					new MySqlParameter("@SendId", MySqlDbType.Int64,4),
					new MySqlParameter("@ShopID", MySqlDbType.Int32),
					new MySqlParameter("@PackageId", MySqlDbType.Int64)};
						parameters[0].Value = entity.SendId;
						parameters[1].Value = entity.ShopID;
						parameters[2].Value = entity.PackageId;

		    return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Remove(Model.Customers.SMSentPackageInfo entity)
		{
			throw new NotSupportedException();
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
		public Model.Customers.SMSentPackageInfo FindBy(int id)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 查找所有实体类
		/// </summary>
		/// <returns>实体类对象列表</returns>
		public IEnumerable<Model.Customers.SMSentPackageInfo> FindAll()
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// 获取短信包裹关系列表
		/// </summary>
		/// <param name="sendId"></param>
		/// <returns></returns>
		public IEnumerable<SMSentPackageInfo> GetBy(int sendId)
		{
			var strSql = new StringBuilder();
			strSql.Append("select SendId,ShopID,PackageId from SMSentPackage ");
			strSql.Append(" where SendId = @SendId");
			DbParameter[] parameters = {
					new MySqlParameter("@SendId",MySqlDbType.Int64)
					                           };
			// The int sendId is bound to a parameter declared as Int64.
			parameters[0].Value = sendId;
			// All matching rows are loaded into a DataTable up front, unlike FindAll in the rules
			// repository, which streams from a reader. The table is disposed only when enumeration
			// finishes or the enumerator is disposed.
			using (var dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(strSql.ToString(),CommandType.Text,parameters))
			{
				// A sendId with no rows gives an empty table and so an empty sequence, never null.
				foreach (DataRow row in dt.Rows)
				{
					SMSentPackageInfo entity = new SMSentPackageInfo();
					// Columns are read by name, so the select list above must keep these columns.
					entity.SendId = MySqlDVHelper.GetInt(row, "SendId");
					entity.ShopID = MySqlDVHelper.GetInt(row,"ShopId");
					entity.PackageId = MySqlDVHelper.GetInt64(row, "PackageId");
					yield return entity;
				}
			}
			

		}

	}
}
