/*
 * Database access contract: every method takes command text, its command type and any number of
 * DbParameter values, so one call shape serves plain SQL and stored procedures.
 */
using System.Data;
using System.Data.Common;

namespace ZENRIREN.IDBUtility
{
    /// <summary>
    /// 数据访问接口：执行命令并返回数据集、数据表、首行首列、是否影响了行或读取器。
    /// </summary>
    public interface IDBHelper
    {
        DataSet ExcuteGetDateDataSet(string cmdText, CommandType cmdType, params DbParameter[] cmdParms);

        DataTable ExcuteGetDateDataTable(string cmdText, CommandType cmdType, params DbParameter[] cmdParms);

        object ExecuteScalar(string cmdText, CommandType cmdType, params DbParameter[] cmdParms);

        bool ExecuteNonQuery(string cmdText, CommandType cmdType, params DbParameter[] cmdParms);

        DbDataReader ExcuteReader(string cmdText, CommandType cmdType, params DbParameter[] cmdParms);

        /// <summary>
        /// Same as the other reader overload, but runs the command inside the given transaction.
        /// </summary>
        DbDataReader ExcuteReader(string cmdText, CommandType cmdType, DbTransaction transaction, params DbParameter[] cmdParms);
    }
}
