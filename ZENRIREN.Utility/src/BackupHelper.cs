/*
 * Backs up the local MySQL database and the program's data folders into timestamped archives on
 * the root of the drive that holds RootPath. BackUpData first prunes old archives and leftover
 * staging folders. It then dumps the database with mysqldump into a new staging folder named by
 * the current timestamp, copies every data subfolder except db beside the dump, and zips the
 * folder into a .zip of the same name. Later runs parse those timestamp names back into times to
 * decide what to prune.
 */
using System;
using System.IO;
using System.Globalization;



namespace ZENRIREN.Utility
{
    public static class BackupHelper
    {
        private static readonly string MySqlExePath = Path.Combine(SystemPathHelper.MySqlDb,@"bin\");

        private static readonly string Drive = Path.GetPathRoot(SystemPathHelper.RootPath);

        /// <summary>
        /// Backups live at &lt;drive root&gt;\TaodaliBackUp\; for example, D:\TaodaliBackUp\ when
        /// RootPath is on D:.
        /// </summary>
        private static readonly string BackupPath = Path.Combine(Drive, @"TaodaliBackUp\");

        private const string Server = "127.0.0.1";
        private const string Port = "3308";
        private const string Password = "YOUR_DB_PASSWORD";

        /// <summary>
        /// 备份数据库
        /// </summary>
        public static void BackUpData()
        {
            if (!Directory.Exists(BackupPath)) Directory.CreateDirectory(BackupPath);
            try
            {
                //清除15天以外的备份
                var files = Directory.GetFiles(BackupPath);
                // Each name without its extension must parse as a long. A name that doesn't parse
                // throws out of the whole cleanup pass, and the empty catch below ignores that.
                foreach (var file in files)
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (string.IsNullOrWhiteSpace(name))
                        continue;
                    var time = TimeParse.ToDateTime(long.Parse(name));
                    if (time >= DateTime.Now.AddDays(-15)) continue;
                    File.Delete(file);
                }

                //清除资源文件中的过期数据
                var backups = Directory.GetDirectories(BackupPath);
                foreach (var backup in backups)
                {
                    var name = Path.GetFileNameWithoutExtension(backup);
                    if (string.IsNullOrWhiteSpace(name))
                        continue;
                    // A staging folder is deleted whenever its timestamp is earlier than now, so
                    // any folder left by an earlier run, including one abandoned after a failed
                    // dump, is removed on the next backup.
                    if (TimeParse.ToDateTime(long.Parse(name)) >= DateTime.Now) continue;
                    Directory.Delete(backup, true);
                }

            }
            catch
            {
            }

            var timespam = TimeParse.ToTimeStamp(DateTime.Now).ToString(CultureInfo.InvariantCulture);

            var backUpPath = Path.Combine(BackupPath, timespam);

            if (!Directory.Exists(backUpPath)) Directory.CreateDirectory(backUpPath);


            var zipSqlPath = string.Format(@"{0}\taodali.sql", backUpPath);
            // Output goes through a shell redirect (>), so this needs a command interpreter.
            // Started in MySqlExePath, where mysqldump.exe lives. The password reaches mysqldump
            // through the interpreter's MYSQL_PWD variable, not on its command line.
            var arg = string.Format("set \"MYSQL_PWD={2}\" & mysqldump.exe  --opt -uroot -h{0} --default-character-set=utf8 -P{1} ppserver >{3}", Server, Port, Password, zipSqlPath);

            string output;

            ExecuteCommand.StartCmd(MySqlExePath, arg, Drive, out output);

            var finfo = new FileInfo(zipSqlPath);
            // A dump under 1000 bytes is treated as failed. The method returns without copying or
            // zipping and leaves the staging folder for the next run's cleanup.
            if (!File.Exists(zipSqlPath) || finfo.Length < 1000) return;

            //复制资源文件
            if (!Directory.Exists(SystemPathHelper.DataPath)) throw new Exception("未找到数据备份文件");

            var direrys = Directory.GetDirectories(SystemPathHelper.DataPath);
            foreach (var item in direrys)
            {
                var name = Path.GetFileNameWithoutExtension(item);
                if (string.IsNullOrWhiteSpace(name))
                    continue;
                // The db folder, matched case-insensitively, is not copied; the database content
                // enters the backup only through the dump.
                if (name.ToLower().Equals("db"))
                    continue;
                var newpath = Path.Combine(backUpPath, name);
                if (!Directory.Exists(newpath)) Directory.CreateDirectory(newpath);
                FileZip.CopyFile(item, newpath);
            }


            // The archive sits beside the staging folder as <timestamp>.zip, so the 15-day file
            // rule above applies to it on later runs.
            var zip = string.Format("{0}.zip", Path.Combine(BackupPath, timespam));
            FileZip.ZipDirectory(backUpPath, zip);
        }
    }
}
