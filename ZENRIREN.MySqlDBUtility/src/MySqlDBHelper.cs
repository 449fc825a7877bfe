using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

using MySql.Data.MySqlClient;

using ZENRIREN.IDBUtility;
using ZENRIREN.Utility;

namespace ZENRIREN.MySqlDBUtility
{
	/// <summary>
	/// 为访问MySql 数据库提供一系列数据访问功能。
	/// </summary>
	public class MySqlDBHelper : IDBHelper
	{
		private readonly string _connectionString;

		/// <summary>
		/// 创建一个 MySqlHelper实例。
		/// </summary>
		public MySqlDBHelper()
		{
			// Runs once per instance, so a missing or undecryptable setting makes the constructor
			// fail, not the later query calls.
			this._connectionString = Cryp.Decrypt(ConfigurationManager.AppSettings["ConnectionStringConfig"], "KEY00000", "IV000000");
		}

		#region DataSet

		/// <summary>
		/// 执行查询，返回数据集。
		/// </summary>
		/// <param name="cmdText">存储过程名称或MySql指令</param>
		/// <param name="cmdType">命令类型</param>
		/// <param name="cmdParms">Sql语句参数</param>
		/// <returns>返回数据集DataSet</returns>
		public DataSet ExcuteGetDateDataSet(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
		{
			try
			{
				using (MySqlConnection conn = new MySqlConnection(_connectionString))
				{
					MySqlCommand cmd = new MySqlCommand(cmdText, conn);
					cmd.CommandType = cmdType;
					cmd.Parameters.AddRange(cmdParms);
					MySqlDataAdapter sqlDA = new MySqlDataAdapter(cmd);
					DataSet ds = new DataSet();
					// The adapter would open and close a closed connection by itself; the explicit
					// Open keeps it open until the using block ends.
					conn.Open();
					sqlDA.Fill(ds);
					return ds;
				}
			}
			catch (MySqlException ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// 执行查询，返回第一个数据表。
		/// </summary>
		/// <param name="cmdText">存储过程名称或MySql指令</param>
		/// <param name="cmdType">命令类型</param>
		/// <param name="cmdParms">Sql语句参数</param>
		/// <returns>返回数据表DataTable</returns>
		public DataTable ExcuteGetDateDataTable(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
		{
			DataSet ds = ExcuteGetDateDataSet(cmdText, cmdType, cmdParms);
			// A statement that returns no result set leaves the data set empty, so callers get
			// null here rather than an empty table.
			if (ds.Tables.Count > 0)
			{
				return ds.Tables[0];
			}
			else
			{
				return null;
			}
		}

		#endregion

		/// <param name="cmdText">存储过程名称或MySql指令</param>
		/// <param name="cmdType">命令类型</param>
		/// <param name="cmdParms">Sql语句参数</param>
		/// <returns>返回数据集被查询结果集中的第一行第一列,忽略其它列或行</returns>
		public object ExecuteScalar(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
		{
			try
			{
				using (MySqlConnection conn = new MySqlConnection(_connectionString))
				{

					MySqlCommand cmd = new MySqlCommand(cmdText, conn);
					cmd.CommandType = cmdType;
					cmd.Parameters.AddRange(cmdParms);
					conn.Open();
					// Returns null when there are no rows, and DBNull.Value when the first column
					// of the first row is NULL.
					return cmd.ExecuteScalar();
				}
			}
			catch (MySqlException ex)
			{
				throw ex;
			}
		}

		/// <param name="cmdText">存储过程名称或MySql指令</param>
		/// <param name="cmdType">命令类型</param>
		/// <param name="cmdParms">Sql语句参数</param>
		/// <returns>大于0成功；小于等于0失败</returns>
		public bool ExecuteNonQuery(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
		{
			try
			{
				using (MySqlConnection conn = new MySqlConnection(_connectionString))
				{
					MySqlCommand cmd = new MySqlCommand(cmdText, conn);
					cmd.CommandType = cmdType;
					cmd.Parameters.AddRange(cmdParms);
					conn.Open();
					// Success means at least one row was affected; a statement that changes zero
					// rows returns false even though it ran without error.
					return cmd.ExecuteNonQuery() > 0;
				}
			}
			catch (MySqlException ex)
			{
				throw ex;
			}
		}

		/// <param name="cmdText">存储过程名称或MySql指令</param>
		/// <param name="cmdType">命令类型</param>
		/// <param name="cmdParms">Sql语句参数</param>
		/// <returns>返回IDataReader流读取器</returns>
		public DbDataReader ExcuteReader(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
		{
			try
			{
				MySqlConnection conn = new MySqlConnection(_connectionString);
				MySqlCommand cmd = new MySqlCommand(cmdText, conn);
				cmd.CommandType = cmdType;
				cmd.Parameters.AddRange(cmdParms);
				conn.Open();
				// The connection is not in a using block because the reader still needs it after
				// this method returns; CloseConnection closes it when the reader is closed.
				try
				{
					return cmd.ExecuteReader(CommandBehavior.CloseConnection);
				}
				catch
				{
					conn.Dispose();
					throw;
				}
			}
			catch (MySqlException ex)
			{
				throw ex;
			}
		}

		/// <param name="cmdText">存储过程名称或MySql指令</param>
		/// <param name="cmdType">命令类型</param>
		/// <param name="transaction">事务对象</param>
		/// <param name="cmdParms">Sql语句参数</param>
		/// <returns>返回对IDataReader流读取器事务操作对象</returns>
		public DbDataReader ExcuteReader(string cmdText, CommandType cmdType, DbTransaction transaction, params DbParameter[] cmdParms)
		{
			try
			{
				if (transaction == null)
					throw new AggregateException("事务对象为空!");
				// The command runs on the transaction's own connection so that it takes part in
				// the transaction.
				var conn = (MySqlConnection)transaction.Connection;
				var cmd = new MySqlCommand(cmdText, conn);
				cmd.Transaction = (MySqlTransaction)transaction;
				cmd.CommandType = cmdType;
				cmd.Parameters.AddRange(cmdParms);
				if (conn.State != ConnectionState.Open)
					conn.Open();
				// The connection belongs to the transaction, so closing the reader leaves it open;
				// callers must still dispose the reader before committing or rolling back.
				return cmd.ExecuteReader();// 返回对IDataReader流读取器事务操作对象
			}
			catch (MySqlException ex)
			{
				// Only MySqlException triggers a rollback; other exceptions leave the transaction
				// to the caller.
				transaction.Rollback();
				throw ex;
			}
		}
	}
}
