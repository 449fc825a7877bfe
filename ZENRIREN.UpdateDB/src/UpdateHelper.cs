/*
 * Brings a local MySQL database named ppserver up to the schema the client expects, driven by a
 * version number kept in pp\settings.ini under the application root. Start reads that stored
 * version once and walks an ordered chain of version checks. Each check whose target is above the
 * stored version runs one step method, which issues DDL and sometimes seed inserts, then writes
 * the target back to the ini file. Step methods send their SQL through ExecuteSql, which logs and
 * swallows errors; the steps in the last block use AddColumnIfMissing to skip columns that already
 * exist. The chain has to stay in ascending order, because later steps alter tables that earlier
 * ones create, and after it Start resets the IsNovice setting in appconfig.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using ZENRIREN.Utility;
using MySql.Data.MySqlClient;
using log4net;

namespace ZENRIREN.UpdateDB
{
    /// <summary>
    /// 更新助手
    /// </summary>
   public static class UpdateHelper
    {
       /// <summary>
       /// Log4net logger named after this class; progress lines and every error swallowed by
       /// ExecuteSql go through it.
       /// </summary>
       static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
       /// <summary>
       /// Stored schema version, read once when the class is first used, from the version key of
       /// the appSetting section in pp\settings.ini under SystemPathHelper.RootPath. Because it is
       /// static readonly, the versions Start writes back are not seen again in this process, so a
       /// second Start call would compare against the value read at startup. The last argument,
       /// 1.0.1706.1, is below every target in Start, so if that value comes back every step runs.
       /// </summary>
       static readonly string ClientVer = IniAccessHelper.GetString(Path.Combine(SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1706.1");
       /// <summary>
       /// Targets a MySQL server on the local machine, port 3308, database ppserver, with utf8 as
       /// the connection charset. AddColumnIfMissing filters information_schema by the literal
       /// schema name ppserver, so a change to the Database value here has to be made there as
       /// well.
       /// </summary>
       const string ConnectionString = "Server=127.0.0.1;Port=3308;Database=ppserver;Uid=root;Pwd=YOUR_PASSWORD;Charset=utf8";

       /// <summary>
       /// 开始
       /// </summary>
       public static void Start()
       {
           Logger.Info("===准备开始更新数据库===");
           // Parsed once and compared against each block's target below. System.Version compares
           // Major, Minor, Build and Revision in turn as integers, so 1.0.1712.2 is less than
           // 1.0.1712.6, and every 1.0 version is less than any 5.0 version. A stored value that
           // is not a valid version string makes this constructor throw before any step runs.
           Version curVer = new Version(ClientVer);
           // Every block follows the same pattern: log, run the step, record its target in the ini
           // file, log again. The blocks are separate ifs, not else-ifs, so a database several
           // versions behind runs each missing step in order. For example, a stored 1.0.1712.2
           // fails every test up to and including the 1.0.1712.2 block, and the first step that
           // runs is the one for 1.0.1712.6.
           if (curVer < new Version("1.0.1708.1"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1708.1");
               // Up1017081 creates invoicetemplate, and the 1.0.1711.1 step later adds Top and
               // Left columns to it, so this block has to stay ahead of that one.
               Up1017081();
               // The version is written only after the step returns, so if the process stops
               // partway through the chain, the next run starts after the last step that finished.
               // Statement failures inside ExecuteSql are logged, not thrown, so they do not
               // prevent this write.
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1708.1");
               Logger.InfoFormat("==结束更新版本==：1.0.1708.1");
           }
           if (curVer < new Version("1.0.1708.2"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1708.2");
               // Up1017082 creates the appconfig table that UpdateNoviceStatus updates at the end
               // of Start.
               Up1017082();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1708.2");
               Logger.InfoFormat("==结束更新版本==：1.0.1708.2");
           }
           if (curVer < new Version("1.0.1708.7"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1708.7");
               Up1017087();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1708.7");
               Logger.InfoFormat("==结束更新版本==：1.0.1708.7");
           }
           if (curVer < new Version("1.0.1709.4"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1709.4");
               Up1017094();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1709.4");
               Logger.InfoFormat("==结束更新版本==：1.0.1709.4");
           }
           if (curVer < new Version("1.0.1709.6"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1709.6");
               Up1017096();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1709.6");
               Logger.InfoFormat("==结束更新版本==：1.0.1709.6");
           }
           if (curVer < new Version("1.0.1711.1"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1711.1");
               Up1017111();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1711.1");
               Logger.InfoFormat("==结束更新版本==：1.0.1711.1");
           }
           if (curVer < new Version("1.0.1711.7"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1711.7");
               Up1017117();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1711.7");
               Logger.InfoFormat("==结束更新版本==：1.0.1711.7");
           }
           if (curVer < new Version("1.0.1711.9"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1711.9");
               // Creates the goods table. The 1.0.1805.6 step adds many more columns and an index
               // to it, so it depends on this block running first.
               Up1017119();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1711.9");
               Logger.InfoFormat("==结束更新版本==：1.0.1711.9");
           }
           if (curVer < new Version("1.0.1712.0"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1712.0");
               Up1017120();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1712.0");
               Logger.InfoFormat("==结束更新版本==：1.0.1712.0");
           }
           if (curVer < new Version("1.0.1712.2"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1712.2");
               Up1017122();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1712.2");
               Logger.InfoFormat("==结束更新版本==：1.0.1712.2");
           }
           if (curVer < new Version("1.0.1712.6"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1712.6");
               Up1017126();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1712.6");
               Logger.InfoFormat("==结束更新版本==：1.0.1712.6");
           }
           if (curVer < new Version("1.0.1712.8"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1712.8");
               // Up1017128 adds TradeLabel to trade and creates the tradelabel table. The steps
               // for 1.0.1804.6, 5.0.181127.0, 5.0.2000102.0 and 5.0.2400115.0 later add columns
               // to that table.
               Up1017128();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1712.8");
               Logger.InfoFormat("==结束更新版本==：1.0.1712.8");
           }
           if (curVer < new Version("1.0.1713.3"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1713.3");
               Up1017133();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1713.3");
               Logger.InfoFormat("==结束更新版本==：1.0.1713.3");
           }
           if (curVer < new Version("1.0.1713.4"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1713.4");
               Up1017134();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1713.4");
               Logger.InfoFormat("==结束更新版本==：1.0.1713.4");
           }
           if (curVer < new Version("1.0.1714.3"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1714.3");
               Up1017143();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1714.3");
               Logger.InfoFormat("==结束更新版本==：1.0.1714.3");
           }
           if (curVer < new Version("1.0.1801.3"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1801.3");
               // Creates deliveryrecord, which the 1.0.1804.2 step then extends with one column.
               Up1018013();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1801.3");
               Logger.InfoFormat("==结束更新版本==：1.0.1801.3");
           }

           if (curVer < new Version("1.0.1803.1"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1803.1");
               Up1018031();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1803.1");
               Logger.InfoFormat("==结束更新版本==：1.0.1803.1");
           }
           if (curVer < new Version("1.0.1804.2"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1804.2");
               Up1018042();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1804.2");
               Logger.InfoFormat("==结束更新版本==：1.0.1804.2");
           }
           if (curVer < new Version("1.0.1804.6"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1804.6");
               Up1018046();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1804.6");
               Logger.InfoFormat("==结束更新版本==：1.0.1804.6");
           }
           if (curVer < new Version("1.0.1805.0"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1805.0");
               Up1018050();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1805.0");
               Logger.InfoFormat("==结束更新版本==：1.0.1805.0");

           }
           if (curVer < new Version("1.0.1805.6"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1805.6");
               Up1018056();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1805.6");
               Logger.InfoFormat("==结束更新版本==：1.0.1805.6");
           }

           if (curVer < new Version("1.0.1805.7"))
           {
               Logger.InfoFormat("==开始更新版本==：1.0.1805.7");
               Up1018057();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "1.0.1805.7");
               Logger.InfoFormat("==结束更新版本==：1.0.1805.7");
           }

           // The major number jumps from 1 to 5 here. Since Version compares Major first, a stored
           // 1.0 version of any build enters this block and every later one.
           if (curVer < new Version("5.0.180802.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.180802.0");
               Up50180802();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.180802.0");
               Logger.InfoFormat("==结束更新版本==：5.0.180802.0");
           }
           if (curVer < new Version("5.0.180911.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.180911.0");
               Up50180911();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.180911.0");
               Logger.InfoFormat("==结束更新版本==：5.0.180911.0");
           }
           if (curVer < new Version("5.0.181009.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.181009.0");
               Up50181009();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.181009.0");
               Logger.InfoFormat("==结束更新版本==：5.0.181009.0");
           }
           if (curVer < new Version("5.0.181127.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.181127.0");
               Up50181127();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.181127.0");
               Logger.InfoFormat("==结束更新版本==：5.0.181127.0");
           }
           // From this block through 5.0.2301115.0, the test is <= rather than <, so a stored
           // version exactly equal to a block's target also enters that block.
           if (curVer <= new Version("5.0.190111.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190111.0");
               Up50190111();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190111.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190111.0");
           }
           if (curVer <= new Version("5.0.190222.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190222.0");
               Up50190222();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190222.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190222.0");
           }
           if (curVer <= new Version("5.0.190228.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190228.0");
               // Up50190228 creates rules, and the 5.0.2101220.0 step later adds IsCustomer to
               // that table.
               Up50190228();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190228.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190228.0");
           }
           if (curVer <= new Version("5.0.190327.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190327.0");
               Up50190327();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190327.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190327.0");
           }
           if (curVer <= new Version("5.0.190403.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190403.0");
               Up50190403();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190403.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190403.0");
           }
           if (curVer <= new Version("5.0.190527.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190527.0");
               Up50190527();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190527.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190527.0");
           }
           if (curVer <= new Version("5.0.190718.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.190718.0");
               Up50190718();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190718.0");
               Logger.InfoFormat("==结束更新版本==：5.0.190718.0");
           }
           // Targets from here on use seven-digit build numbers, which Version compares as
           // integers. So 1900828 sorts after 190718 in the block above and before 1901210 and
           // 2000102 below, keeping the chain in ascending order.
           if (curVer <= new Version("5.0.1900828.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.1900828.0");
               Up501900828();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.190828.0");
               Logger.InfoFormat("==结束更新版本==：5.0.1900828.0");
           }
           if (curVer <= new Version("5.0.1901210.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.1901210.0");
               Up501901210();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.1901210.0");
               Logger.InfoFormat("==结束更新版本==：5.0.1901210.0");
           }
           if (curVer <= new Version("5.0.2000102.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2000102.0");
               Up502001020();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2000102.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2000102.0");
           }
           if (curVer <= new Version("5.0.2000601.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2000601.0");
               Up502000601();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2000102.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2000601.0");
           }
           if (curVer <= new Version("5.0.2000811.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2000811.0");
               // Up502000811 creates tradedetail, and the next block's step widens its
               // ReceiverAddress column, so the two must run in this order.
               Up502000811();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2000811.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2000811.0");
           }
           if (curVer <= new Version("5.0.2000818.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2000818.0");
               Up502000818();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2000818.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2000818.0");
           }
           if (curVer <= new Version("5.0.2000913.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2000913.0");
               Up502000913();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2000913.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2000913.0");
           }
           if (curVer <= new Version("5.0.2100328.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2100328.0");
               Up502100328();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2100328.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2100328.0");
           }
           if (curVer <= new Version("5.0.2101220.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2101220.0");
               Up502101220();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2101220.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2101220.0");
           }

           if (curVer <= new Version("5.0.2301115.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2301115.0");
               Up502301115();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2301115.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2301115.0");
           }
           // This block and the last one go back to a strict < comparison.
           if (curVer < new Version("5.0.2400115.0"))
           {
           Logger.InfoFormat("==开始更新版本==：5.0.2400115.0");
           Up502400115();

           IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2400115.0");
           Logger.InfoFormat("==结束更新版本==：5.0.2400115.0");
           }

           // One version covers two step methods, and both run before 5.0.2600731.0 is recorded.
           if (curVer < new Version("5.0.2600731.0"))
           {
               Logger.InfoFormat("==开始更新版本==：5.0.2600731.0");
               // Up502607240 and Up502607270 add their columns through AddColumnIfMissing. If a
               // partial run is repeated, columns already present are skipped rather than
               // re-added.
               Up502607240();
               Up502607270();
               IniAccessHelper.WriteString(System.IO.Path.Combine(ZENRIREN.Utility.SystemPathHelper.RootPath, "pp\\settings.ini"), "appSetting", "version", "5.0.2600731.0");
               Logger.InfoFormat("==结束更新版本==：5.0.2600731.0");
           }
           // Runs on every call that gets this far, whether or not any block ran, and sets the
           // IsNovice value in appconfig to 0.
           UpdateNoviceStatus();
       }

       /// <summary>
       /// Shared runner for every statement a step issues. It passes one command text and the given
       /// connection string to MySqlHelper.ExecuteNonQuery and discards the affected-row count.
       /// </summary>
       private static void ExecuteSql(string connString, string cmdText)
       {
           // Any exception is caught here, for instance from adding a column or index that already
           // exists or creating a table that is already there. The message is logged, and control
           // returns to the caller, which goes on to its next statement.
           try
           {
               MySqlHelper.ExecuteNonQuery(connString, cmdText);
           }
           catch (Exception ex)
           {
               // Only the exception message goes into the log line; the command text that failed
               // is not included.
               Logger.ErrorFormat("ExecuteSql: {0}", ex.Message);
           }
       }


       /// <summary>
       /// Writes 0 into the Value of the appconfig row whose Key is IsNovice. Because this is an
       /// UPDATE, nothing is added when no such row exists.
       /// </summary>
       private static void UpdateNoviceStatus()
       {
           // Key is written in backticks because KEY is a reserved word in MySQL.
           var cmdText = @"update  `appconfig` set `Value`=0 where `Key`='IsNovice'";
           ExecuteSql(ConnectionString, cmdText);
       }


       // 加急发货消息表 + trade 表加急字段
       static void Up502607270()
       {
           // Adds the urgent-delivery flag, reason, request id and notice time to trade, then the
           // same four to historytrade, so both tables carry matching columns. The NOT NULL ones
           // get defaults (b'0' or ''), and UrgentDeliveryTime is nullable. Each call checks
           // information_schema first, so rerunning this step skips columns already present.
           AddColumnIfMissing("trade", "IsUrgentDelivery", "bit(1) NOT NULL DEFAULT b'0' COMMENT '是否加急发货'");
           AddColumnIfMissing("trade", "UrgentDeliveryReason", "varchar(500) NOT NULL DEFAULT '' COMMENT '加急原因'");
           AddColumnIfMissing("trade", "UrgentDeliveryRequestId", "varchar(128) NOT NULL DEFAULT '' COMMENT '加急消息编号'");
           AddColumnIfMissing("trade", "UrgentDeliveryTime", "datetime NULL COMMENT '加急通知时间'");
           AddColumnIfMissing("historytrade", "IsUrgentDelivery", "bit(1) NOT NULL DEFAULT b'0' COMMENT '是否加急发货'");
           AddColumnIfMissing("historytrade", "UrgentDeliveryReason", "varchar(500) NOT NULL DEFAULT '' COMMENT '加急原因'");
           AddColumnIfMissing("historytrade", "UrgentDeliveryRequestId", "varchar(128) NOT NULL DEFAULT '' COMMENT '加急消息编号'");
           AddColumnIfMissing("historytrade", "UrgentDeliveryTime", "datetime NULL COMMENT '加急通知时间'");
           // IF NOT EXISTS lets this CREATE run again without error. RequestId is the primary key,
           // so there is one row per request. idx_shop_order indexes ShopId then TradeOrderCode,
           // which serves lookups by shop alone or by shop and order code. NotifiedAt and SyncedAt
           // are required, while MatchedAt and AckedAt may be null.
           ExecuteSql(ConnectionString, "CREATE TABLE IF NOT EXISTS `urgentdeliverymessage` (\r\n  `RequestId` varchar(128) NOT NULL,\r\n  `ShopId` varchar(64) NOT NULL DEFAULT '',\r\n  `ShopName` varchar(128) NOT NULL DEFAULT '',\r\n  `TradeOrderCode` varchar(64) NOT NULL,\r\n  `ServiceReason` varchar(500) NOT NULL DEFAULT '',\r\n  `Status` varchar(32) NOT NULL DEFAULT '',\r\n  `NotifiedAt` datetime NOT NULL,\r\n  `SyncedAt` datetime NOT NULL,\r\n  `MatchedAt` datetime NULL,\r\n  `AckedAt` datetime NULL,\r\n  PRIMARY KEY (`RequestId`),\r\n  KEY `idx_shop_order` (`ShopId`,`TradeOrderCode`)\r\n) ENGINE=InnoDB DEFAULT CHARSET=utf8;");
       }

       // 物流偏好字段
       static void Up502607240()
       {
           // Adds ExpressMemo with an empty-string default to trade and then to historytrade. Both
           // go through AddColumnIfMissing, so a second run adds nothing.
           AddColumnIfMissing("trade", "ExpressMemo", "varchar(255) NOT NULL DEFAULT '' COMMENT '物流偏好'");
           AddColumnIfMissing("historytrade", "ExpressMemo", "varchar(255) NOT NULL DEFAULT '' COMMENT '物流偏好'");
       }

       /// <summary>
       /// Adds a column only when information_schema shows no column of that name in the table
       /// within schema ppserver. tableName and columnName are bound as parameters for the check.
       /// For the ALTER they are formatted into the text inside backticks, because identifiers
       /// cannot be passed as parameters, and definition is appended as raw SQL after the column
       /// name.
       /// </summary>
       static void AddColumnIfMissing(string tableName, string columnName, string definition)
       {
           // For one table and column name, the count is 0 or 1, since a column name is unique
           // within a table.
           var existsSql = "SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA='ppserver' AND TABLE_NAME=@tableName AND COLUMN_NAME=@columnName";
           // ExecuteScalar is called directly on MySqlHelper, not through ExecuteSql. An error
           // during this check, such as a failed connection, is therefore not caught here and
           // propagates out of the calling step.
           if (Convert.ToInt32(MySqlHelper.ExecuteScalar(ConnectionString, existsSql,
               new MySqlParameter("@tableName", tableName), new MySqlParameter("@columnName", columnName))) > 0)
           {
               // Example: AddColumnIfMissing("trade", "ExpressMemo", ...) on a database where the
               // column exists gets a count of 1 and returns without touching the table.
               return;
           }
           // For the ExpressMemo call on trade, this builds ALTER TABLE `trade` ADD COLUMN
           // `ExpressMemo` followed by the definition text and a semicolon. A failure is logged by
           // ExecuteSql.
           ExecuteSql(ConnectionString, string.Format("ALTER TABLE `{0}` ADD COLUMN `{1}` {2};", tableName, columnName, definition));
       }

       static void Up502400115()
       {
           // Adds IsMatchAll to tradelabel as a bit defaulting to 0, so existing label rows read
           // as not set. This is a plain ALTER, so on a table that already has the column it fails
           // and ExecuteSql only logs the error.
           string cmdtext = @"ALTER TABLE `tradelabel` ADD COLUMN `IsMatchAll` bit(1) NOT NULL DEFAULT b'0'  COMMENT '是否全部匹配';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502301115()
       {
           // Creates dyregion as a three-level province, city and district tree: each row points
           // to its parent through ParentId, and Idx_Region_ParentId serves lookups of a region's
           // children. It has the same columns, index and MyISAM engine as pddregion from the
           // 5.0.2000913.0 step.
           string cmdtext = @"CREATE TABLE `dyregion` (
  `RegionId` bigint(20) NOT NULL,
  `Type` int(11) DEFAULT NULL,
  `Name` varchar(200) DEFAULT NULL,
  `ParentId` bigint(20) DEFAULT NULL,
  `ZipCode` varchar(30) DEFAULT NULL,
  PRIMARY KEY (`RegionId`),
  KEY `Idx_Region_ParentId` (`ParentId`)
) ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='省市区三级区域';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502101220()
       {
           // Adds IsCustomer to rules, the table created by the 5.0.190228.0 step, as a bit
           // defaulting to 0.
           string cmdtext = @"ALTER TABLE `rules` ADD COLUMN `IsCustomer` bit(1) NOT NULL DEFAULT b'0'  COMMENT '是否显示买家标注';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502100328()
       {
           // Creates guoguodetail with TradeId as the primary key, so it holds at most one row per
           // trade. Each row stores TdOrderId, CpCode, MailNo and the PrintData text, all
           // required.
           string cmdtext = @"CREATE TABLE `guoguodetail` (
  `TradeId` bigint(20) NOT NULL,
  `TdOrderId` bigint(20) NOT NULL,
  `CpCode` varchar(50) NOT NULL,
  `MailNo` varchar(50) NOT NULL,
  `PrintData` text NOT NULL,
  PRIMARY KEY (`TradeId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502000913()
       {
           // Creates pddregion: a region tree linked through ParentId, with ParentId indexed,
           // stored in MyISAM.
           string cmdtext = @"CREATE TABLE `pddregion` (
  `RegionId` bigint(20) NOT NULL,
  `Type` int(11) DEFAULT NULL,
  `Name` varchar(200) DEFAULT NULL,
  `ParentId` bigint(20) DEFAULT NULL,
  `ZipCode` varchar(30) DEFAULT NULL,
  PRIMARY KEY (`RegionId`),
  KEY `Idx_Region_ParentId` (`ParentId`)
) ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='省市区三级区域';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502000818()
       {
           // Widens tradedetail.ReceiverAddress from the varchar(500) set in the 5.0.2000811.0
           // step to varchar(2000). MODIFY COLUMN replaces the whole column definition, so NOT
           // NULL is kept only because it is restated here.
           string cmdtext = @"ALTER TABLE `tradedetail` modify  COLUMN `ReceiverAddress` varchar(2000)  NOT NULL  ;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502000811()
       {
           // Creates tradedetail with TradeId as the key, one row per trade, holding the
           // receiver's name, phone, mobile, address and region fields. The table's default
           // charset is utf8, but ReceiverCity is declared utf8mb4, so only that column can hold
           // four-byte characters.
           string cmdtext = @"CREATE TABLE `tradedetail` (
  `TradeId` bigint(20) NOT NULL,
  `ReceiverAddress` varchar(500) NOT NULL,
  `ReceiverMobile` varchar(500) NOT NULL,
  `ReceiverName` varchar(500) NOT NULL,
  `ReceiverPhone` varchar(500) NOT NULL,
  `ReceiverState` varchar(50) NOT NULL,
  `ReceiverDistrict` varchar(50) NOT NULL,
  `ReceiverCity` varchar(50) CHARACTER SET utf8mb4 NOT NULL,
  PRIMARY KEY (`TradeId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502000601()
       {
           // Creates the first of five SMS tables: templates, signatures, the two tables linking a
           // send to trades and to packages, and the send log. Each runs as its own statement, so
           // one failure is logged without stopping the others.
           string cmdtext = @"CREATE TABLE `smstemplate` (
  `SMSTemplateId` int(11) NOT NULL AUTO_INCREMENT,
  `Caption` varchar(50) DEFAULT NULL,
  `Type` int(11) DEFAULT NULL,
  `Content` varchar(255) DEFAULT NULL,
  `IsDefault` bit(1) DEFAULT b'0',
  PRIMARY KEY (`SMSTemplateId`)
) ENGINE=MyISAM AUTO_INCREMENT=9 DEFAULT CHARSET=utf8 COMMENT='短信模板';";
           ExecuteSql(ConnectionString, cmdtext);
           // Content has a unique key, so two signatures with the same text cannot both be stored.
           // Review defaults to 1.
           cmdtext = @"CREATE TABLE `smssignature` (
  `SignatureId` int(11) NOT NULL AUTO_INCREMENT,
  `Content` varchar(50) NOT NULL DEFAULT '' COMMENT '签名',
  `Review` bit(1) NOT NULL DEFAULT b'1' COMMENT '是否通过审核',
  `ExtendNo` varchar(30) NOT NULL DEFAULT '' COMMENT '签名标识',
  PRIMARY KEY (`SignatureId`),
  UNIQUE KEY `Idx_SmsSignature_Content` (`Content`)
) ENGINE=MyISAM AUTO_INCREMENT=3 DEFAULT CHARSET=utf8 COMMENT='短信签名';";
           ExecuteSql(ConnectionString, cmdtext);
           // This table has no primary key and all its columns are nullable. It ties a SendId to a
           // TradeNo within a ShopId, and nothing prevents repeated link rows.
           cmdtext = @"CREATE TABLE `smsenttrade` (
  `SendId` bigint(20) DEFAULT NULL,
  `ShopId` int(11) DEFAULT NULL,
  `TradeNo` varchar(100) DEFAULT NULL
) ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='短信关联订单';";
           ExecuteSql(ConnectionString, cmdtext);
           // Same layout as smsenttrade, but it ties a SendId to a PackageId within a ShopId.
           cmdtext = @"CREATE TABLE `smsentpackage` (
  `SendId` bigint(20) DEFAULT NULL,
  `ShopId` int(11) DEFAULT NULL,
  `PackageId` bigint(20) DEFAULT NULL
) ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='短信关联包裹';";
           ExecuteSql(ConnectionString, cmdtext);
           // SendId is the auto-increment key, and both link tables above carry a SendId column of
           // the same type. GroupLogId defaults to -1, and SMSTemplateId is indexed for lookups by
           // template.
           cmdtext = @"CREATE TABLE `smsent` (
  `SendId` bigint(20) NOT NULL AUTO_INCREMENT,
  `Type` int(11) DEFAULT NULL,
  `RecName` varchar(50) DEFAULT NULL,
  `RecMobile` varchar(50) DEFAULT NULL,
  `Content` varchar(255) DEFAULT NULL,
  `SMSTemplateId` int(11) DEFAULT NULL,
  `SendTime` datetime DEFAULT NULL,
  `GroupLogId` int(11) NOT NULL DEFAULT '-1',
  PRIMARY KEY (`SendId`),
  KEY `Idx_SMSent_SMSTemplateId` (`SMSTemplateId`)
) ENGINE=MyISAM AUTO_INCREMENT=5 DEFAULT CHARSET=utf8 COMMENT='短信日志';";
           ExecuteSql(ConnectionString, cmdtext);
           // blackwords is the only InnoDB table in this step; the other four are MyISAM. Each row
           // holds one entry in BlackWord, with an auto-increment ID.
           cmdtext = @"CREATE TABLE `blackwords` (
  `ID` bigint(20) NOT NULL AUTO_INCREMENT,
  `BlackWord` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8 COMMENT='短信黑名单';";
           ExecuteSql(ConnectionString, cmdtext);
           // Seeds six templates with fixed ids 1 to 6. Because the ids are fixed, running these
           // inserts again hits the primary key, and each failure is only logged. The trailing
           // '\0' is the C# escape for a single zero character, which the bit(1) IsDefault column
           // stores as 0. Brace-wrapped tokens in the content are stored as literal text.
           cmdtext = "INSERT INTO `smstemplate` VALUES ('1', '默认模板', '1', '{收货人}，您订购的商品已开始检货将通过{物流公司}发出！完成本次交易并打好评即获得VIP待遇，您的满意是我的责任！', '\0');";
           ExecuteSql(ConnectionString, cmdtext);
           // The values follow the smstemplate column order: SMSTemplateId, Caption, Type,
           // Content, IsDefault. This row therefore has id 2 and Type 2.
           cmdtext = "INSERT INTO `smstemplate` VALUES ('2', '默认模板', '2', '{收货人}，由于近期快递繁忙，您在{店铺名称}购买的订单已延长{延长天数}天收货，如有疑问请及时联系我们。', '\0');";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = "INSERT INTO `smstemplate` VALUES ('3', '默认模板', '3', '亲，您在淘宝下的订单{订单金额}元还未支付噢，现在立即支付可当日发货，联系客服还可以获得小礼品一份{店铺名称}', '\0');";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = "INSERT INTO `smstemplate` VALUES ('4', '默认模板', '5', '亲爱的{收货人}，{店铺名称}将于X月X号推出新款宝贝，回馈老客户，如果您有需要，请登录购买！', '\0');";
           ExecuteSql(ConnectionString, cmdtext);
           // Templates 5 and 6 both have Type 6, so Type alone does not pick out a single
           // template.
           cmdtext = "INSERT INTO `smstemplate` VALUES ('5', '促销短信模板', '6', '亲爱的{姓名}，您好。本月新品促销5折起，赶紧抢购吧。您当前的会员等级是{等级名称}，再消费一次即可升级！', '\0');";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = "INSERT INTO `smstemplate` VALUES ('6', '每周新品促销短信', '6', '亲爱的{用户名}，您好，本周新品上市了，今天消费可加送100积分哦！', '\0');";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up502001020()
       {
           // Adds IsBuyerSign to tradelabel as a bit defaulting to 0.
           string cmdtext = @"ALTER TABLE `tradelabel` ADD COLUMN `IsBuyerSign` bit(1) NOT NULL DEFAULT b'0'  COMMENT '是否显示买家标注';";

           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up501901210()
       {
           // Creates HistoryTrade with columns that trade has gained through earlier steps, such
           // as Flag, TradeLabel, the invoice fields, ProvinceId, CityId, CountyId, ThreePlTiming,
           // the Send fields and IsDemo. Its index names match those added to trade:
           // TradeLabel_index, index_createTime, index_payTime and index_consignTime. The unique
           // key on ShopId and TradeNo allows one row per trade number within a shop.
           string cmdtext = @"CREATE TABLE `HistoryTrade` (
  `TradeId` bigint(20) NOT NULL,
  `ShopId` int(11) NOT NULL,
  `TradeNo` varchar(150) NOT NULL,
  `PayTime` datetime DEFAULT NULL,
  `ComplateTime` datetime DEFAULT NULL,
  `CreatedTime` datetime DEFAULT NULL,
  `BuyerIdent` varchar(50) DEFAULT NULL,
  `BuyerName` varchar(50) DEFAULT NULL,
  `BuyerRemark` varchar(1000) DEFAULT NULL,
  `ReceiverAddress` varchar(500) DEFAULT NULL,
  `ReceiverMobile` varchar(80) DEFAULT NULL,
  `ReceiverName` varchar(50) DEFAULT NULL,
  `ReceiverPhone` varchar(50) DEFAULT NULL,
  `ReceiverZip` varchar(50) DEFAULT NULL,
  `Title` varchar(255) DEFAULT NULL,
  `PayFeeTotal` float DEFAULT NULL,
  `DiscountFee` float DEFAULT NULL,
  `GoodsMoney` float DEFAULT NULL,
  `GoodsAmount` int(11) DEFAULT NULL,
  `ConsignTime` datetime DEFAULT NULL,
  `LastUpdateTime` datetime DEFAULT NULL,
  `State` varchar(100) DEFAULT NULL,
  `TradeType` varchar(50) DEFAULT NULL,
  `OrderNumbers` int(11) DEFAULT NULL,
  `TradeMemo` varchar(255) DEFAULT NULL,
  `DlyBillNo` varchar(255) DEFAULT NULL,
  `TotalPostFee` float DEFAULT NULL,
  `PostFee` float DEFAULT NULL,
  `TransportType` varchar(100) DEFAULT NULL,
  `Logistics` varchar(100) DEFAULT NULL,
  `Memo1` varchar(255) DEFAULT NULL,
  `Memo2` varchar(255) DEFAULT NULL,
  `SellerRemark` varchar(1000) DEFAULT NULL,
  `BuyerRecvRefund` float DEFAULT NULL,
  `SellerRecvRefund` float DEFAULT NULL,
  `TotalCash` float DEFAULT NULL,
  `PayFeePoint` float DEFAULT NULL,
  `ReceiverCity` varchar(50) DEFAULT NULL,
  `ReceiverDistrict` varchar(50) DEFAULT NULL,
  `ReceiverState` varchar(50) DEFAULT NULL,
  `GoodAttr` varchar(255) DEFAULT NULL,
  `PrintNo` varchar(50) DEFAULT NULL,
  `RefundStatus` int(11) NOT NULL DEFAULT '0',
  `DlyBillStatus` int(11) NOT NULL DEFAULT '0',
  `ShipBillStatus` int(11) NOT NULL DEFAULT '0',
  `IsError` bit(1) NOT NULL DEFAULT b'0',
  `ErrorMessage` varchar(200) NOT NULL DEFAULT '',
  `StateDesc` varchar(200) NOT NULL DEFAULT '',
  `ShipStatus` int(11) NOT NULL DEFAULT '2',
  `TradeTypeDesc` varchar(100) NOT NULL DEFAULT '',
  `GoodsAttr` varchar(300) NOT NULL,
  `GoodsSellCode` varchar(200) NOT NULL DEFAULT '',
  `ShopType` int(11) NOT NULL,
  `IsDelete` bit(1) NOT NULL DEFAULT b'0',
  `TradeStatus` int(11) NOT NULL DEFAULT '0',
  `CpCode` varchar(50) NOT NULL,
  `RouteCode` varchar(50) NOT NULL COMMENT '分拣码',
  `ShippingBranchName` varchar(50) NOT NULL COMMENT '面单号对于的物流服务商网点（分支机构）名称',
  `MailnoPosition` varchar(50) NOT NULL COMMENT '面单大头笔信息',
  `PackageCenterCode` varchar(50) NOT NULL COMMENT '集包地编码',
  `PackageCenterName` varchar(50) NOT NULL COMMENT '集包地名称',
  `CodeValue` varchar(50) NOT NULL,
  `CodeTitle` varchar(50) NOT NULL COMMENT '面单服务类型',
  `SVC_COD` varchar(50) NOT NULL,
  `TemplateName` varchar(100) NOT NULL,
  `WuliuId` varchar(50) NOT NULL,
  `BaseState` int(11) NOT NULL,
  `SVCPROMISEDELIVERY` varchar(100) NOT NULL,
  `InvoiceTemplateName` varchar(100) NOT NULL DEFAULT '' COMMENT '快递单模板',
  `InvoiceContent` varchar(300) NOT NULL DEFAULT '' COMMENT '发票内容',
  `InvoiceCode` varchar(200) NOT NULL DEFAULT '' COMMENT '发票税号',
  `InvoiceTitle` varchar(255) NOT NULL DEFAULT '' COMMENT '发票抬头',
  `Flag` int(4) NOT NULL COMMENT '旗标',
  `OrderSource` varchar(50) NOT NULL COMMENT '订单来源',
  `TradeLabel` varchar(100) NOT NULL COMMENT '订单标签',
  `ProvinceId` bigint(20) NOT NULL COMMENT 'JD省份编号',
  `CityId` bigint(20) NOT NULL COMMENT 'JD城市编号',
  `CountyId` bigint(20) NOT NULL COMMENT 'JD地区编号',
  `ThreePlTiming` bit(1) NOT NULL COMMENT '是不是天猫直送',
  `SendState` varchar(50) NOT NULL COMMENT '发货人自定义信息省',
  `SendCity` varchar(50) NOT NULL COMMENT '发货人自定义信息市',
  `SendDistrict` varchar(50) NOT NULL COMMENT '发货人自定义信息区',
  `SendAddress` varchar(500) NOT NULL COMMENT '发货人自定义信息地址',
  `SendMobile` varchar(50) NOT NULL COMMENT '发货人自定义信息手机',
  `SendName` varchar(50) NOT NULL COMMENT '发货人自定义信息姓名',
  `IsDemo` bit(1) NOT NULL COMMENT '是否是拆单订单',
  PRIMARY KEY (`TradeId`),
  UNIQUE KEY `tradeNo_shopid_index` (`ShopId`,`TradeNo`) USING BTREE,
  KEY `index_tradeNo_dlyBillNo_buyerIdent` (`TradeNo`,`BuyerIdent`,`DlyBillNo`),
  KEY `tradeno_index` (`TradeNo`) USING BTREE,
  KEY `TradeStatus_index` (`TradeStatus`,`TradeNo`) USING BTREE,
  KEY `TradeStatus_Shop_index` (`ShopId`,`TradeStatus`,`IsDelete`,`ReceiverState`) USING BTREE,
  KEY `TradeLabel_index` (`TradeLabel`),
  KEY `index_createTime` (`CreatedTime`),
  KEY `index_payTime` (`PayTime`),
  KEY `index_consignTime` (`ConsignTime`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;
";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up501900828()
       {
           // Creates productpos, pairing a BN value with a Pos value. BN is indexed, so positions
           // can be looked up by BN.
           string cmdtext = @"CREATE TABLE `productpos` (
  `PosId` int(11) NOT NULL AUTO_INCREMENT,
  `BN` varchar(50) DEFAULT NULL COMMENT '货号',
  `Pos` varchar(50) DEFAULT NULL COMMENT '货位',
  PRIMARY KEY (`PosId`),
  KEY `Idx_ProductPos_BN` (`BN`)
) ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='货位货号对应关系';
";
           ExecuteSql(ConnectionString, cmdtext);
       }


       static void Up50190527()
       {
           // Order is in backticks because ORDER is a reserved word in MySQL; without them the
           // ALTER would not parse. The step adds DlyBillNo and TemplateName to that table as two
           // separate statements.
           string cmdtext = @"ALTER TABLE `Order` ADD COLUMN `DlyBillNo` varchar(255)   NOT NULL  COMMENT '子订单快递单号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `Order` ADD COLUMN `TemplateName` varchar(100)   NOT NULL  COMMENT '子订单快递模板';";

           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50190718()
       {
           // Adds TemplateType to Template and IsDemo to trade, both NOT NULL with no explicit
           // default.
           string cmdtext = @"ALTER TABLE `Template` ADD COLUMN `TemplateType` int(11)   NOT NULL  COMMENT '模板类型';";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `IsDemo` bit(1)   NOT NULL  COMMENT '是否是拆单订单';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50190403()
       {
           // Adds six sender columns to trade, one ALTER each: state, city, district, address,
           // mobile and name. HistoryTrade from the 5.0.1901210.0 step declares the same six.
           string cmdtext = @"ALTER TABLE `trade` ADD COLUMN `SendState` varchar(50)  NOT NULL  COMMENT '发货人自定义信息省'; ";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `SendCity` varchar(50)  NOT NULL  COMMENT '发货人自定义信息市'; ";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `SendDistrict` varchar(50)  NOT NULL  COMMENT '发货人自定义信息区'; ";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `SendAddress` varchar(500)  NOT NULL  COMMENT '发货人自定义信息地址'; ";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `SendMobile` varchar(50)  NOT NULL  COMMENT '发货人自定义信息手机'; ";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `SendName` varchar(50)  NOT NULL  COMMENT '发货人自定义信息姓名'; ";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50190327()
       {
           // Redefines trade.GoodsAttr as varchar(300) NOT NULL, the same type HistoryTrade
           // declares. MODIFY replaces the whole column definition, so any default not restated
           // here is dropped.
           string cmdtext = @"alter table trade modify column GoodsAttr varchar(300) not null; ";
           ExecuteSql(ConnectionString, cmdtext);
       }


       static void Up50190228()
       {
           // Creates rules with separate indexes on ProvinceName, CityName, AreaName and
           // TemplateName, and with every column required. The IsCustomer column added in the
           // 5.0.2101220.0 step relies on this table existing.
           string cmdtext = @"CREATE TABLE `rules` (
  `Id` bigint(20) NOT NULL AUTO_INCREMENT,
  `ProvinceName` varchar(50) not NULL,
  `CityName` varchar(50) not NULL,
  `AreaName` varchar(50) not NULL,
  `TemplateName` varchar(150)not NULL,
  `Priority` int(11) not NULL,
  `NoSendAdd` varchar(500) not NULL,
  `TmpData` varchar(1000) not NULL,
  PRIMARY KEY (`Id`) ,
  KEY `Idx_Rules_Area` (`AreaName`),
  KEY `Idx_Rules_City` (`CityName`),
  KEY `Idx_Rules_FormName` (`TemplateName`),
  KEY `Idx_Rules_Province` (`ProvinceName`)
) ENGINE=MyISAM AUTO_INCREMENT=2 DEFAULT CHARSET=utf8 COMMENT='省市区快递单匹配规则';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50190222()
       {
           // Adds CustomerCode to shop as a required varchar(500).
           string cmdtext = @"ALTER TABLE `shop` ADD COLUMN `CustomerCode` varchar(500)  NOT NULL  COMMENT '自定义内容';";

           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50190111()
       {
           // Adds IsDefaultPrintAddress to Template as a required bit.
           string cmdtext = @"ALTER TABLE `Template` ADD COLUMN `IsDefaultPrintAddress` bit(1)  NOT NULL  COMMENT '是否默认发货地址';";

           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50181127()
       {
           // Adds GoodsAttr and GoodsSellCode to tradelabel, the table created by the 1.0.1712.8
           // step, as two separate statements.
           string cmdtext = @"ALTER TABLE `tradelabel` ADD COLUMN `GoodsAttr` varchar(255)  NOT NULL  COMMENT '商品属性';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `tradelabel` ADD COLUMN `GoodsSellCode` varchar(255)  NOT NULL  COMMENT '商家编码';";
           ExecuteSql(ConnectionString, cmdtext);

       }

       static void Up50181009()
       {
           // Adds IsSmart and WareHouseId to shop as separate statements, so one can fail without
           // blocking the other.
           string cmdtext = @"ALTER TABLE `shop` ADD COLUMN `IsSmart` bit(1)  NOT NULL  COMMENT '是否启用智能发货';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `shop` ADD COLUMN `WareHouseId` int(11)  NOT NULL  COMMENT '智能发货仓库维度ID';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50180911()
       {
           // Adds indexes on trade.PayTime and trade.ConsignTime. HistoryTrade later declares
           // indexes under the same names.
           string cmdtext = @"ALTER  TABLE  `trade`  ADD  INDEX index_payTime (`PayTime`);";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER  TABLE  `trade`  ADD  INDEX index_consignTime (`ConsignTime`);";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up50180802()
       {
           // Adds columns to shop, template, trade and order, then creates tradeattr. order is in
           // backticks because ORDER is reserved in MySQL. tradeattr is keyed by TradeNo as a
           // bigint, so there is one row per trade number, and it also carries a ThreePlTiming bit
           // like the one added to trade here.
           string cmdtext = @"ALTER TABLE `shop` ADD COLUMN `SellerIdV2` bigint(20)  NOT NULL  COMMENT '店铺ID';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `template` ADD COLUMN `Services` varchar(2000)  NOT NULL  COMMENT '快递服务';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `template` ADD COLUMN `IsTriplet` bit(1)  NOT NULL  COMMENT '是否是三联';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `ThreePlTiming` bit(1)  NOT NULL  COMMENT '是不是天猫直送';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `order` ADD COLUMN `TaobaoSkuId`  varchar(100)  NOT NULL  COMMENT '智能发货淘宝必传SKUID';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"CREATE TABLE `tradeattr` (
  `TradeNo` bigint(20) NOT NULL COMMENT '订单号',
  `CutoffMinutes` bigint(20) NOT NULL COMMENT '截单的时间到分钟',
  `ThreePlTiming` bit(1) NOT NULL COMMENT '3PL有时效的订单',
  `CollectTime` datetime NOT NULL COMMENT '最晚揽收时间',
  `EsDate` datetime NOT NULL COMMENT '预计送达时间（到天）',
  `DeliveryCps` varchar(100) NOT NULL COMMENT '应派送CP 多个已逗号分隔 ',
  `DeliveryTime` datetime NOT NULL COMMENT '最晚发货时间',
  `SignTime` datetime NOT NULL COMMENT '最晚签收时间',
  `ErpHold` varchar(50) NOT NULL,
  `TmallDelivery` bit(1) NOT NULL COMMENT '是否是天猫直送',
  `EsTime` int(11) NOT NULL COMMENT '相对时间 0:当日达 1:次日达 2:隔日达 3:三日达 4:四日达',
  `CnService` varchar(100) NOT NULL COMMENT '菜鸟服务类型  当日达、次日达，80，当日达、81次日达，84多日达',
  `SendTime` datetime NOT NULL COMMENT '最晚派送时间',
  PRIMARY KEY (`TradeNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1018057()
       {
           // Creates images keyed by imageId. The unique key on imageId and wareId and the
           // separate wareId index let images be fetched per wareId.
           string cmdtext = @"CREATE TABLE `images` (
  `imageId` bigint(20) NOT NULL,
  `wareId` bigint(20) NOT NULL,
  `imageUrl` varchar(500) NOT NULL,
  `colorId` varchar(50) NOT NULL,
  `imageIndex` int(11) NOT NULL,
  PRIMARY KEY (`imageId`),
  UNIQUE KEY `index_wareId_imageId` (`imageId`,`wareId`),
  KEY `index_wareId` (`wareId`) USING BTREE
) ENGINE=InnoDB DEFAULT CHARSET=utf8;
";
           ExecuteSql(ConnectionString, cmdtext);

           // Creates filiterhistory with an auto-increment id. Its created column is a bigint, not
           // a datetime.
           cmdtext = @"CREATE TABLE `filiterhistory` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `filiterType` int(11) NOT NULL,
  `filiterName` varchar(100) NOT NULL,
  `filiterValue` varchar(500) NOT NULL,
  `created` bigint(20) NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1018056()
       {
           // Adds sixteen columns to goods, each in its own statement, so one failure does not
           // block the rest. The time fields Created, Modified, OnlineTime and OfflineTime are
           // bigint, not datetime.
           string cmdtext = @"ALTER TABLE `goods` ADD COLUMN `Attributes`  varchar(1000) NOT NULL  COMMENT '商品数据';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `Created`  bigint NOT NULL  COMMENT '创建时间';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `CategoryId`   bigint NOT NULL  COMMENT '商品类目ID';";
           ExecuteSql(ConnectionString, cmdtext);
           // float(10,2) declares ten digits with two after the decimal point; the same type is
           // used for Price and MarketPrice below.
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `CostPrice`   float(10,2) NOT NULL  COMMENT '成本价';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `Price`   float(10,2) NOT NULL  COMMENT '原价';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `MarketPrice`   float(10,2) NOT NULL  COMMENT '市场价';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `ItemNum`   varchar(100) NOT NULL  COMMENT '商品货号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `Modified`   bigint(20) NOT NULL  COMMENT '修改时间';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `OnlineTime`   bigint(20) NOT NULL  COMMENT '最后上架时间';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `ShopId`   int(11) NOT NULL  COMMENT '后台店铺ID';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `Status`   varchar(50)  NOT NULL  COMMENT '商品有效状态';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `UserId`   bigint(20)  NOT NULL  COMMENT '用户编码';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `GoodsStatus`   varchar(50)  NOT NULL  COMMENT '商品状态';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `OfflineTime`   bigint(20)  NOT NULL  COMMENT '下架时间';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `StockNum`   bigint(20)  NOT NULL  COMMENT '库存总数';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `goods` ADD COLUMN `IsDelete`   bit(1)  NOT NULL  COMMENT '是否删除';";
           ExecuteSql(ConnectionString, cmdtext);
           // The composite index uses ShopIdent and State, which come from the goods table created
           // by the 1.0.1711.9 step, not from the columns added above.
           cmdtext = @"ALTER  TABLE  `goods`  ADD  INDEX shopIdent_state_index (`ShopIdent`,`State`);";
           ExecuteSql(ConnectionString, cmdtext);
       }



       static void Up1018050()
       {
           // Adds IsSystem to traderule as a required bit.
           string cmdtext = @"ALTER TABLE `traderule` ADD COLUMN `IsSystem`  bit(1) NOT NULL  COMMENT '是否是系统规则';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1018046()
       {
           // Adds SellerRemark and BuyerRemark to tradelabel, each as a required varchar(255).
           string cmdtext = @"ALTER TABLE `tradelabel` ADD COLUMN `SellerRemark` varchar(255)  NOT NULL  COMMENT '卖家备注';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `tradelabel` ADD COLUMN `BuyerRemark` varchar(255)  NOT NULL  COMMENT '买家备注';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1018042()
       {
           // Adds Momo to deliveryrecord, the table created by the 1.0.1801.3 step.
           string cmdtext = @"ALTER TABLE `deliveryrecord` ADD COLUMN `Momo` varchar(255)  NOT NULL  COMMENT '发货备注';";
           ExecuteSql(ConnectionString, cmdtext);
       }
       static void Up1018031()
       {
           // Creates noticemessage with separate indexes on IsReader and Token. AUTO_INCREMENT=32
           // makes the first generated NoticeId 32.
           string cmdtext = @"CREATE TABLE `noticemessage` (
  `NoticeId` int(11) NOT NULL AUTO_INCREMENT,
  `PicUrl` varchar(500) NOT NULL,
  `NoticeType` int(11) NOT NULL,
  `Title` varchar(255) NOT NULL,
  `IsReader` bit(1) NOT NULL,
  `Content` varchar(2000) NOT NULL,
  `LinkUrl` varchar(500) NOT NULL,
  `CreateTime` datetime NOT NULL,
  `Token` varchar(255) NOT NULL,
  `IsDelete` bit(1) NOT NULL,
  PRIMARY KEY (`NoticeId`),
  KEY `_isReader_Index` (`IsReader`),
  KEY `_token_Index` (`Token`)
) ENGINE=InnoDB AUTO_INCREMENT=32 DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }
       static void Up1018013()
       {
           // Creates deliveryrecord. Id has no AUTO_INCREMENT, so callers supply it, and
           // DeliveryTime is a bigint. TradeNo is indexed on its own and together with DlyBillNo.
           string cmdtext = @"CREATE TABLE `deliveryrecord` (
  `Id` bigint(20) NOT NULL,
  `TradeNo` varchar(100) NOT NULL,
  `DeliveryTime` bigint(20) NOT NULL,
  `DeliveryType` int(11) NOT NULL,
  `DlyBillNo` varchar(100) NOT NULL,
  `DeliveryDesc` varchar(255) NOT NULL,
  `DeliveryLogistics` varchar(50) NOT NULL,
  PRIMARY KEY (`Id`),
  KEY `TradeNo_Index` (`TradeNo`),
  KEY `TradeNo_DlyBillNo_Index` (`TradeNo`,`DlyBillNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;
";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017143()
       {
           // Adds columns to template, trade and shop, then creates addresslibrary and jdareas.
           // Each statement runs on its own, so an existing column or table only logs an error and
           // the rest still run.
           string cmdtext = @"ALTER TABLE `template` ADD COLUMN `BranchCode` varchar(50)  NOT NULL  COMMENT '网点编码';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `template` ADD COLUMN `AddressId` bigint(20)  NOT NULL  COMMENT '地址库编号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `ProvinceId` bigint(20)  NOT NULL  COMMENT 'JD省份编号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `CityId` bigint(20)  NOT NULL  COMMENT 'JD城市编号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `trade` ADD COLUMN `CountyId` bigint(20)  NOT NULL  COMMENT 'JD地区编号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `shop` ADD COLUMN `AddressId` bigint(20)  NOT NULL  COMMENT '地址库编号';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `shop` ADD COLUMN `IsDelete` bit(1)  NOT NULL  COMMENT '是否删除店铺';";
           ExecuteSql(ConnectionString, cmdtext);
           // addresslibrary rows belong to a shop through ShopId, which is indexed for per-shop
           // lookup. Id has no AUTO_INCREMENT.
           cmdtext = @"CREATE TABLE `addresslibrary` (
  `Id` bigint(20) NOT NULL,
  `ShopId` int(11) NOT NULL,
  `Name` varchar(50) NOT NULL,
  `Phone` varchar(50) NOT NULL,
  `AddressDetail` varchar(300) NOT NULL,
  `FullJdAreaId` varchar(50) NOT NULL,
  `State` varchar(50) NOT NULL,
  `City` varchar(50) NOT NULL,
  `District` varchar(50) NOT NULL,
  `Mobile` varchar(50) NOT NULL,
  `IsDefault` bit(1) NOT NULL,
  PRIMARY KEY (`Id`),
  KEY `index_shopId` (`ShopId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
           // jdareas forms a tree through ParentId, with a Level per row and AreaName indexed for
           // lookup by name.
           cmdtext = @"CREATE TABLE `jdareas` (
  `AreaId` int(11) NOT NULL,
  `Status` int(11) NOT NULL,
  `AreaName` varchar(100) NOT NULL,
  `Level` int(11) NOT NULL,
  `ParentId` int(11) NOT NULL,
  PRIMARY KEY (`AreaId`),
  KEY `Index_AreaName` (`AreaName`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017134()
       {
           // Adds three indexes to printrecord (PrintTime, PrintType, DlyBillNo), then the
           // IsRevoke and ShopId columns.
           string cmdtext = @"ALTER  TABLE  `printrecord`  ADD  INDEX PrintTime_Index (`PrintTime`);";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER  TABLE  `printrecord`  ADD  INDEX index_printType (`PrintType`);";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER  TABLE  `printrecord`  ADD  INDEX index_dlybillNo (`DlyBillNo`);";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `printrecord` ADD COLUMN `IsRevoke`  bit(1)  NOT NULL  COMMENT '是否撤销订单';";

           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `printrecord` ADD COLUMN `ShopId`  int(11)  NOT NULL  COMMENT '店铺Id';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017133()
       {
           // Adds index_createTime on trade.CreatedTime. HistoryTrade declares an index with the
           // same name.
           string cmdtext = @"ALTER  TABLE  `trade`  ADD  INDEX index_createTime (`CreatedTime`);";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017128()
       {
           // The TradeLabel column is added before TradeLabel_index, because the index needs the
           // column to exist.
           string cmdtext = @"ALTER TABLE `trade` ADD COLUMN `TradeLabel`  varchar(100)  NOT NULL  COMMENT '订单标签';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER  TABLE  `trade`  ADD  INDEX TradeLabel_index (`TradeLabel`);";

           ExecuteSql(ConnectionString, cmdtext);
           // Creates tradelabel. Later steps add SellerRemark, BuyerRemark, GoodsAttr,
           // GoodsSellCode, IsBuyerSign and IsMatchAll to it.
           cmdtext = @"CREATE TABLE `tradelabel` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `LabelName` varchar(50) NOT NULL,
  `LabelContent` varchar(3000) NOT NULL,
  `LabelColor` varchar(50) NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB AUTO_INCREMENT=2 DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017126()
       {
           // Adds OrderSource to trade as a required varchar(50).
           string cmdtext = @"ALTER TABLE `trade` ADD COLUMN `OrderSource`  varchar(50)  NOT NULL  COMMENT '订单来源';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017122()
       {
           // Adds IsAddRemark to template as a required bit.
           string cmdtext = @"ALTER TABLE `template` ADD COLUMN `IsAddRemark` bit(1) NOT NULL  COMMENT '上logo';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017120()
       {
           // Creates notification, where NotificationTime is a bigint. AUTO_INCREMENT=2 makes the
           // first generated Id 2.
           string cmdtext = @"CREATE TABLE `notification` (
  `Id` bigint(20) NOT NULL AUTO_INCREMENT,
  `Title` varchar(255) NOT NULL,
  `Content` varchar(2000) NOT NULL,
  `IsReader` bit(1) NOT NULL,
  `NotificationTime` bigint(20) NOT NULL,
  `NotificationType` int(11) NOT NULL,
  `IsRepeat` bit(1) NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB AUTO_INCREMENT=2 DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017119()
       {
           // Creates goods with ShopIdent indexed on its own and together with ItemCode. The
           // 1.0.1805.6 step adds further columns and a ShopIdent plus State index.
           string cmdtext = @"CREATE TABLE `goods` (
  `Id` bigint(20) NOT NULL AUTO_INCREMENT,
  `ShopIdent` varchar(50) NOT NULL,
  `ItemCode` varchar(100) NOT NULL,
  `SellCode` varchar(100) NOT NULL,
  `StockCode` varchar(100) NOT NULL,
  `OriginalName` varchar(1000) NOT NULL,
  `ShortName` varchar(300) NOT NULL,
  `PicUrl` varchar(300) NOT NULL,
  `State` int(11) NOT NULL,
  PRIMARY KEY (`Id`),
  KEY `shopIdent_index` (`ShopIdent`),
  KEY `shopIdent_itemCode_index` (`ShopIdent`,`ItemCode`)
) ENGINE=InnoDB AUTO_INCREMENT=7 DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017117()
       {
           // MODIFY COLUMN redefines ShopIcon entirely as varchar(200). Attributes not restated
           // here, such as NOT NULL, are not kept.
           string cmdtext = @"alter table shop modify column ShopIcon varchar(200);";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017111()
       {
           // Top and Left are in backticks because LEFT is a reserved word in MySQL. The step adds
           // offsets and logo flags to template, and the two offsets to invoicetemplate, which the
           // 1.0.1708.1 step creates.
           string cmdtext = @"ALTER TABLE `template` ADD COLUMN `Top` float NOT NULL  COMMENT '上偏移';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `template` ADD COLUMN `Left` float NOT NULL  COMMENT '左偏移';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `template` ADD COLUMN `IsShowTopLogo` bit(1) NOT NULL  COMMENT '上logo';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `template` ADD COLUMN `IsShowBottomLogo` bit(1) NOT NULL  COMMENT '下logo';";
           ExecuteSql(ConnectionString, cmdtext);

           cmdtext = @"ALTER TABLE `invoicetemplate` ADD COLUMN `Top` float NOT NULL  COMMENT '上偏移';";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @"ALTER TABLE `invoicetemplate` ADD COLUMN `Left` float NOT NULL  COMMENT '左偏移';";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017096()
       {
           // Adds Flag to trade as int(4). The 4 is a display width and does not limit the range
           // the int can store.
           string cmdtext = @"ALTER TABLE `trade` ADD COLUMN `Flag`  int(4)  NOT NULL  COMMENT '旗标';";
           ExecuteSql(ConnectionString, cmdtext); ;
       }

       static void Up1017094()
       {
           // Creates revokerecord with id supplied by the caller and tradeNo indexed; revokeTime
           // is a bigint.
           string cmdtext = @"CREATE TABLE `revokerecord` (
  `id` bigint(20) NOT NULL,
  `cpCode` varchar(50) NOT NULL,
  `corp` varchar(50) NOT NULL,
  `dlyBillNo` varchar(150) NOT NULL,
  `receiverAddress` varchar(255) NOT NULL,
  `tradeNo` varchar(255) NOT NULL,
  `revokeTime` bigint(20) NOT NULL,
  `templateName` varchar(100) NOT NULL,
  PRIMARY KEY (`id`),
  KEY `tradeno_index` (`tradeNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017087()
       {
           // Adds three invoice columns to trade, each with an empty-string default, so existing
           // rows read '' in them.
           string cmdtext = @" ALTER TABLE `trade` ADD COLUMN `InvoiceContent`  varchar(300)  NOT NULL DEFAULT '' COMMENT '发票内容'; ";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @" ALTER TABLE `trade` ADD COLUMN `InvoiceCode`  varchar(200)  NOT NULL DEFAULT '' COMMENT '发票税号'; ";
           ExecuteSql(ConnectionString, cmdtext);
           cmdtext = @" ALTER TABLE `trade` ADD COLUMN `InvoiceTitle`  varchar(255)  NOT NULL DEFAULT '' COMMENT '发票抬头'; ";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017081()
       {
           // index is in backticks because INDEX is a reserved word in MySQL. height and width are
           // float(11,0), so no decimal places are kept. AUTO_INCREMENT=17 makes the first
           // generated templateId 17.
           string cmdtext = @"CREATE TABLE `invoicetemplate` (
                            `templateId` int(11) NOT NULL AUTO_INCREMENT,
                            `templateName` varchar(100) NOT NULL,
                            `isDelete` bit(1) NOT NULL,
                            `index` int(4) NOT NULL,
                            `isNew` bit(1) NOT NULL,
                            `isEnable` bit(1) NOT NULL,
                            `height` float(11,0) NOT NULL,
                            `width` float(11,0) NOT NULL,
                            `createTime` datetime NOT NULL,
                            `updateTime` datetime NOT NULL,
                            `printer` varchar(100) NOT NULL,
                            `mdType` int(11) NOT NULL,
                            PRIMARY KEY (`templateId`)
                            ) ENGINE=InnoDB AUTO_INCREMENT=17 DEFAULT CHARSET=utf8;";
           ExecuteSql(ConnectionString, cmdtext);
           // Adds InvoiceTemplateName to trade with an empty-string default, after invoicetemplate
           // has been created.
           cmdtext = @" ALTER TABLE `trade` ADD COLUMN `InvoiceTemplateName`  varchar(100)  NOT NULL DEFAULT '' COMMENT '快递单模板'; ";
           ExecuteSql(ConnectionString, cmdtext);
       }

       static void Up1017082()
       {
           // Creates appconfig with a unique key on Key, so each configuration key has at most one
           // row; the IsNovice update at the end of Start targets this table. ShopIdnet defaults
           // to ''.
           string cmdtext = @"CREATE TABLE `appconfig` (
  `ConfigId` int(11) NOT NULL AUTO_INCREMENT,
  `Key` varchar(50) NOT NULL COMMENT '配置Key',
  `Value` text NOT NULL COMMENT '配置值',
  `ShopIdnet` varchar(50) NOT NULL DEFAULT '' COMMENT '店铺账号',
  PRIMARY KEY (`ConfigId`),
  UNIQUE KEY `Idx_AppConfig_CKey` (`Key`) USING BTREE
) ENGINE=MyISAM AUTO_INCREMENT=20 DEFAULT CHARSET=utf8 COMMENT='基本配置';";
           ExecuteSql(ConnectionString, cmdtext);
       }

    }
}
