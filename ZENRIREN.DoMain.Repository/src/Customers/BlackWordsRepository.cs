/*
 * Keeps the list of blocked words in the BlackWords table, one word per row keyed by ID, through
 * DBHelperFactory.DbHelper. ResetBlackWords replaces the whole list in one call, while Add, Save,
 * Remove and Exists work on single rows. GetList and FindAll both load the rows into a DataTable
 * first and then yield BlackWordsInfo items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Repository.Customers
{
	public class BlackWordsRepository : IBlackWordsRepository, IRepository<BlackWordsInfo, int>, IReadOnlyRepository<BlackWordsInfo, int>
	{
		public bool ResetBlackWords(List<string> list)
		{
			// A null or empty list returns false before any SQL runs, so this method cannot be
			// used to empty the table.
			if (list == null || list.Count == 0)
			{
				return false;
			}
			// If the delete fails (it throws), no inserts are attempted. The existing words stay as
			// they were. An empty table deletes no row, which is no failure.
			DBHelperFactory.DbHelper.ExecuteNonQuery("DELETE FROM `BlackWords`", CommandType.Text, new DbParameter[0]);
			// Each word is its own INSERT, with no transaction in this method. An exception
			// partway keeps the words already inserted and skips the rest, and duplicate words in
			// the list become duplicate rows.
			foreach (string str in list)
			{
				DBHelperFactory.DbHelper.ExecuteNonQuery("INSERT INTO `BlackWords` (`BlackWord`) VALUES (@BlackWord)", CommandType.Text, new DbParameter[]
				{
					new MySqlParameter("@BlackWord", str)
				});
			}
			return true;
		}

		public bool Save(BlackWordsInfo entity)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update BlackWords set ");
			strSql.Append("BlackWord=@BlackWord");
			strSql.Append(" where ID=@ID");
			// The row is chosen by ID, and the new word overwrites BlackWord.
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@BlackWord", MySqlDbType.String, 255),
				new MySqlParameter("@ID", MySqlDbType.Int64)
			};
			parameters[0].Value = entity.BlackWord;
			parameters[1].Value = entity.ID;
			return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
		}

		public bool Add(BlackWordsInfo entity)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into BlackWords(");
			strSql.Append("BlackWord)");
			strSql.Append(" values (");
			strSql.Append("@BlackWord)");
			// ID is not sent, and the generated ID is not read back into the entity.
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@BlackWord", MySqlDbType.String, 255)
			};
			parameters[0].Value = entity.BlackWord;
			return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
		}

		public bool Remove(BlackWordsInfo entity)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from BlackWords ");
			strSql.Append(" where ID=@ID");
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@ID", MySqlDbType.Int64)
			};
			parameters[0].Value = entity.ID;
			return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
		}

		public bool Exists(int id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from BlackWords");
			strSql.Append(" where ID=@ID");
			DbParameter[] parameters = new DbParameter[]
			{
				new MySqlParameter("@ID", MySqlDbType.Int64)
			};
			parameters[0].Value = id;
			// count(1) counts the matching rows, so the result is true when a row with that ID
			// exists.
			return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters)) > 0;
		}

		public BlackWordsInfo FindBy(int id)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<BlackWordsInfo> GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select ID,BlackWord ");
			strSql.Append(" FROM BlackWords ");
			// strWhere is appended as raw SQL after the word where, so it must be a complete
			// condition such as ID>5, and a blank string lists every row. Because this is an
			// iterator, a null strWhere throws NullReferenceException only once enumeration
			// starts.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			// The whole result is read into the DataTable on the first MoveNext, so no reader
			// stays open while the caller walks the items.
			DataTable dataTable = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(strSql.ToString(), CommandType.Text, new DbParameter[0]);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				yield return new BlackWordsInfo
				{
					ID = MySqlDVHelper.GetInt(dataRow, "ID"),
					BlackWord = MySqlDVHelper.GetString(dataRow, "BlackWord")
				};
			}
			yield break;
		}

		public IEnumerable<BlackWordsInfo> FindAll()
		{
			string s = "SELECT `ID`, `BlackWord` FROM `BlackWords`";
			// Gives the same rows and mapping as GetList("") but with the column names quoted.
			DataTable dataTable = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(s, CommandType.Text, new DbParameter[0]);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				yield return new BlackWordsInfo
				{
					ID = MySqlDVHelper.GetInt(dataRow, "ID"),
					BlackWord = MySqlDVHelper.GetString(dataRow, "BlackWord")
				};
			}
			yield break;
		}
	}
}
