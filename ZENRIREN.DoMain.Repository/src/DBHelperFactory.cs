/*
 * Runs MySQL commands for the repositories through one lazily built MySqlDBHelper, whose
 * connection string is read from the ConnectionStringConfig app setting and passed through
 * Cryp.Decrypt once, when the helper is first created. Most methods open a fresh connection per
 * call and dispose it before returning. The non-transactional reader overloads instead hand the
 * open connection to the returned reader, so the caller must dispose the reader to release it. The
 * transactional overloads run on the connection of a transaction the caller owns, and never close
 * it.
 */
using MySql.Data.MySqlClient;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace ZENRIREN.DoMain.Repository
{
    /// <summary>
    /// 数据库操作工厂类
    /// </summary>
    public static class DBHelperFactory
    {
        private static MySqlDBHelper _dbHelperInstance;
        public static MySqlDBHelper DbHelper
        {
            get
            {
                // The null-coalescing assignment builds the helper only on the first read, so the
                // decryption in its constructor runs once rather than on every repository call.
                return _dbHelperInstance ?? (_dbHelperInstance = new MySqlDBHelper());
            }
        }

        public class MySqlDBHelper
        {
            /// <summary>
            /// Readonly, so every command this instance issues uses the string fixed at
            /// construction; a later change to the config setting is not picked up.
            /// </summary>
            public readonly string ConnectionString;
            public MySqlDBHelper()
            {
                // Whatever Cryp.Decrypt returns becomes the connection string. An exception thrown
                // here surfaces from the first DbHelper read and leaves the cached field null, so
                // the next read tries again.
                ConnectionString = Cryp.Decrypt(ConfigurationManager.AppSettings["ConnectionStringConfig"], "YOUR_KEY", "YOUR_IV_");
            }

            /// <summary>
            /// Fills a DataSet with every result set the command returns, one DataTable each, on a
            /// connection opened and disposed within the call. Parameters are added only when the
            /// array is non-null and non-empty.
            /// </summary>
            public DataSet ExcuteGetDateDataSet(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
            {
                using (MySqlConnection conn = new MySqlConnection(ConnectionString))
                {
                    MySqlCommand cmd = new MySqlCommand(cmdText, conn);
                    if (cmdParms != null && cmdParms.Any())
                    {
                        cmd.Parameters.AddRange(cmdParms);
                    }
                    MySqlDataAdapter ada = new MySqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    ada.Fill(ds);
                    cmd.Connection.Close();
                    return ds;
                }

            }

            /// <summary>
            /// Keeps only the first result set. A command that returns none, such as a plain
            /// UPDATE, gives null rather than an empty table, so callers must check for null.
            /// </summary>
            public DataTable ExcuteGetDateDataTable(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
            {
                DataSet ds = ExcuteGetDateDataSet(cmdText, cmdType, cmdParms);
                if (ds.Tables.Count <= 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }

            /// <summary>
            /// Returns the first column of the first row, null when no row comes back, or DBNull
            /// when that cell is NULL; the connection is disposed before the value is returned.
            /// </summary>
            public object ExecuteScalar(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
            {
                object obj;
                using (MySqlConnection conn = new MySqlConnection(ConnectionString))
                {
                    MySqlCommand cmd = new MySqlCommand(cmdText, conn);
                    cmd.Parameters.AddRange(cmdParms);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    obj = cmd.ExecuteScalar();
                }
                return obj;
            }

            /// <summary>
            /// Prepares a command for a connection the caller owns, plus an optional transaction:
            /// it opens the connection if needed, sets a 120-second timeout and the command type,
            /// and adds each parameter in order. A null array adds none, and the connection is
            /// never closed here.
            /// </summary>
            public static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, MySqlParameter[] cmdParms)
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                cmd.CommandTimeout = 120;
                cmd.Connection = conn;
                cmd.CommandText = cmdText;

                if (trans != null)
                {
                    cmd.Transaction = trans;
                }
                cmd.CommandType = cmdType;
                if (cmdParms != null)
                {
                    foreach (MySqlParameter parameter in cmdParms)
                    {
                        cmd.Parameters.Add(parameter);
                    }
                }
            }

            /// <summary>
            /// Runs inside the caller's transaction on that transaction's connection, which stays
            /// open, and returns the raw affected-row count; commit or rollback is left to the
            /// caller.
            /// </summary>
            public int ExecuteNonQuery(MySqlTransaction trans, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, cmdParms);
                int num = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                cmd.Dispose();
                return num;
            }

            /// <summary>
            /// True only when at least one row is affected, so an UPDATE or DELETE whose WHERE
            /// matches nothing returns false instead of throwing.
            /// </summary>
            public bool ExecuteNonQuery(string cmdText, CommandType cmdType, params DbParameter[] cmdParms)
            {
                using (MySqlConnection conn = new MySqlConnection(ConnectionString))
                {
                    MySqlCommand cmd = new MySqlCommand(cmdText, conn);
                    cmd.Parameters.AddRange(cmdParms);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    return cmd.ExecuteNonQuery() > 0;
                }
            }

            /// <summary>
            /// The reader is created with CloseConnection, so the connection lives until the caller
            /// closes or disposes the reader; a reader that is never disposed keeps its connection
            /// open.
            /// </summary>
            public DbDataReader ExcuteReader(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] cmdParms)
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);
                try
                {
                    MySqlCommand cmd = new MySqlCommand(cmdText, conn);
                    cmd.Parameters.AddRange(cmdParms);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    DbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    return rdr;
                }
                catch (MySqlException)
                {
                    // No reader exists yet at this point, so only this Close ends the connection.
                    // Exceptions other than MySqlException pass through without closing it.
                    conn.Close();
                    throw;
                }

            }

            public DbDataReader ExcuteReader(StringBuilder cmdText, CommandType cmdType, params DbParameter[] cmdParms)
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);
                try
                {
                    MySqlCommand cmd = new MySqlCommand(cmdText.ToString(), conn);
                    cmd.Parameters.AddRange(cmdParms);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    DbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    return rdr;
                }
                catch (MySqlException)
                {
                    conn.Close();
                    throw;
                }

            }

            /// <summary>
            /// The reader runs on the transaction's own connection, which stays open when the
            /// reader is closed. A missing transaction raises AggregateException, which the
            /// MySqlException handler does not catch.
            /// </summary>
            public DbDataReader ExcuteReader(string cmdText, CommandType cmdType, DbTransaction transaction, params DbParameter[] cmdParms)
            {
                try
                {
                    if (transaction == null)
                    {
                        throw new AggregateException("事务对象为空!");
                    }
                    MySqlConnection conn = (MySqlConnection)transaction.Connection;
                    MySqlCommand cmd = new MySqlCommand(cmdText, conn) { Transaction = (MySqlTransaction)transaction };
                    cmd.Parameters.AddRange(cmdParms);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    DbDataReader rdr = cmd.ExecuteReader();
                    return rdr;
                }
                catch (MySqlException)
                {
                    if (transaction != null)
                    {
                        // Rolling back here undoes all earlier work in the transaction, not just
                        // this query, before the error is rethrown.
                        transaction.Rollback();
                    }
                    throw;
                }
            }
        }
    }
}
