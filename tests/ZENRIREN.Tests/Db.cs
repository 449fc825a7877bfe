using System.IO;
using MySql.Data.MySqlClient;
using ZENRIREN.Utility;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The ppserver database for the tests of the repositories and services: rebuilt once per test run from
    /// the base schema and brought up to date by UpdateDB, as a fresh install is.
    /// </summary>
    public static class Db
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3308;Database=ppserver;Uid=root;Pwd=YOUR_PASSWORD;Charset=utf8";
        static bool _ready;

        public static void EnsureUpToDate()
        {
            if (_ready) return;
            UpdateDbTests.ResetDatabase();
            File.Delete(Path.Combine(SystemPathHelper.RootPath, "pp", "settings.ini"));
            UpdateDbTests.RunProgram();
            _ready = true;
        }

        public static int Execute(string sql, params MySqlParameter[] parameters)
        {
            EnsureUpToDate();
            return MySqlHelper.ExecuteNonQuery(ConnectionString, sql, parameters);
        }

        public static object Scalar(string sql, params MySqlParameter[] parameters)
        {
            EnsureUpToDate();
            return MySqlHelper.ExecuteScalar(ConnectionString, sql, parameters);
        }
    }
}
