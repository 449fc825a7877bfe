/*
 * Runs the ZENRIREN.UpdateDB executable against the ppserver database and checks the schema and
 * the stored version it leaves behind. Each test calls ResetDatabase to load sql/base_schema.sql,
 * removes or writes the version in pp/settings.ini, then starts the program through RunProgram and
 * inspects its standard output. Count asks information_schema whether a table or column exists.
 * The first test takes the names it expects by scanning the UpdateHelper.cs source with regular
 * expressions, so a new CREATE TABLE or added column there is checked without editing this test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;
using ZENRIREN.Utility;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// UpdateDB on the MariaDB that .ci/run starts. These tests rebuild ppserver from the base schema and
    /// leave it up to date. UpdateHelper reads the stored version once per process (ClientVer), so each
    /// start runs the program in a fresh mono process.
    /// </summary>
    [Collection("ppserver")]
    public class UpdateDbTests
    {
        /// <summary>
        /// This connection string names no database, so the drop and create in ResetDatabase work
        /// whether or not ppserver exists.
        /// </summary>
        const string Server = "Server=127.0.0.1;Port=3308;Uid=root;Pwd=YOUR_PASSWORD;Charset=utf8";
        const string Db = Server + ";Database=ppserver";
        static readonly string Root = SystemPathHelper.RootPath;
        /// <summary>
        /// The program keeps its applied version under appSetting/version in this file, and the
        /// tests use it to choose where a run starts.
        /// </summary>
        static readonly string Settings = Path.Combine(Root, "pp", "settings.ini");

        [Fact]
        public void Job_BringsBaseSchemaUpToDate_AndASecondStartRunsNoStep()
        {
            ResetDatabase();
            // With no stored version, the run starts from the first update step on the freshly
            // loaded base schema.
            File.Delete(Settings);

            // A log line containing " ERROR " fails the test even though RunProgram has already
            // asserted a zero exit code.
            Assert.DoesNotContain(" ERROR ", RunProgram());

            var source = File.ReadAllText(FindUp("ZENRIREN.UpdateDB/src/UpdateHelper.cs"));
            // The optional IF NOT EXISTS group means both forms of table creation in the source
            // are counted, and each one must exist exactly once.
            foreach (Match m in Regex.Matches(source, @"CREATE TABLE (?:IF NOT EXISTS )?`(\w+)`"))
                Assert.True(Count("TABLES", m.Groups[1].Value, null) == 1, "missing table " + m.Groups[1].Value);
            // Columns can appear as raw ALTER TABLE text or as AddColumnIfMissing calls. Groups 1
            // and 2 belong to the first alternative and groups 3 and 4 to the second, and
            // IgnoreCase matches lower-case SQL as well.
            foreach (Match m in Regex.Matches(source, @"ALTER TABLE `(\w+)` ADD COLUMN `(\w+)`|AddColumnIfMissing\(""(\w+)"", ""(\w+)""", RegexOptions.IgnoreCase))
            {
                // Only one alternative matches at a time, so Success on group 1 chooses which pair
                // holds the table and column.
                var table = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[3].Value;
                var column = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[4].Value;
                Assert.True(Count("COLUMNS", table, column) == 1, "missing column " + table + "." + column);
            }
            Assert.Equal("5.0.2600731.0", IniAccessHelper.GetString(Settings, "appSetting", "version", null));

            // The second start runs in a new process, so it reads the version just written, and no
            // update step should begin.
            var output = RunProgram();
            Assert.DoesNotContain("==开始更新版本==", output);
            Assert.Equal("5.0.2600731.0", IniAccessHelper.GetString(Settings, "appSetting", "version", null));
        }

        [Fact]
        public void StoredVersion_SkipsTheStepItReached_AndRunsTheLaterOne()
        {
            ResetDatabase();
            // A stored version marks that step as applied, so the run must begin with the later
            // step only.
            IniAccessHelper.WriteString(Settings, "appSetting", "version", "5.0.2400115.0");

            var output = RunProgram();

            Assert.DoesNotContain("==开始更新版本==：5.0.2400115.0", output);
            Assert.Contains("==开始更新版本==：5.0.2600731.0", output);
            // The table is still missing because the step at the stored version was skipped over
            // the bare base schema.
            Assert.Equal(0, Count("TABLES", "tradelabel", null));
            Assert.Equal(1, Count("TABLES", "urgentdeliverymessage", null));

            // Leave ppserver up to date for the tests that follow.
            File.Delete(Settings);
            // Removing the version makes this run apply every step, so the table skipped above now
            // exists.
            RunProgram();
            Assert.Equal(1, Count("TABLES", "tradelabel", null));
        }

        internal static void ResetDatabase()
        {
            // The database is dropped and recreated so that each test starts from the base schema
            // and not from what an earlier test left.
            MySqlHelper.ExecuteNonQuery(Server, "DROP DATABASE IF EXISTS ppserver; CREATE DATABASE ppserver DEFAULT CHARACTER SET utf8;");
            MySqlHelper.ExecuteNonQuery(Db, File.ReadAllText(Path.Combine(Root, "sql", "base_schema.sql")));
        }

        static int Count(string view, string table, string column)
        {
            // Only the table and column values are passed as parameters, while view is placed into
            // the SQL text. The table name is lowercased before the comparison, and @c is always
            // supplied but only used when column is not null.
            return Convert.ToInt32(MySqlHelper.ExecuteScalar(Db,
                "SELECT COUNT(*) FROM information_schema." + view + " WHERE TABLE_SCHEMA='ppserver' AND TABLE_NAME=@t" +
                (column == null ? "" : " AND COLUMN_NAME=@c"),
                new MySqlParameter("@t", table.ToLower()), new MySqlParameter("@c", column)));
        }

        internal static string RunProgram()
        {
            var info = new ProcessStartInfo("mono", "ZENRIREN.UpdateDB.exe")
            {
                WorkingDirectory = Root,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // MONO_IOMAP=all lets mono resolve file paths case-insensitively when the executable
            // opens its files.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe buffer
                // cannot block the child while the test waits.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
                return output;
            }
        }

        static string FindUp(string relative)
        {
            // The search walks from Root up through each parent directory and returns the first
            // one that contains the relative path.
            for (var dir = new DirectoryInfo(Root); dir != null; dir = dir.Parent)
            {
                var path = Path.Combine(dir.FullName, relative);
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException(relative);
        }
    }
}
