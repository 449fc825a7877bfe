/*
 * Gives Windows shell helpers: it works out the Windows directory from the system directory and
 * opens a file with the program associated with it, swallowing any launch error.
 */
using System;
using System.Diagnostics;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// 平台助手类(调用平台功能)
    /// </summary>
    public class PlatformHelper
    {
        /// <summary>
        /// 获取Win目录
        /// </summary>
        /// <returns></returns>
        public static string GetWindowDir()
        {
            string dir = "";
            // Trims a trailing backslash, then cuts at the last one: C:\Windows\System32 gives pos
            // 10 and returns C:\Windows; with no backslash past index 0 the result stays empty.
            int pos = Environment.SystemDirectory.TrimEnd('\\').LastIndexOf("\\", StringComparison.Ordinal);
            if (pos > 0)
            {
                dir = Environment.SystemDirectory.Substring(0, pos);
            }
            return dir;
        }

        /// <summary>
        /// 通过win平台打开文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void OpenFile(string fileName)
        {
            try
            {
                // Forward slashes become backslashes; a null name or a failed start is caught and
                // ignored, so callers get no error signal.
                new Process
                    {
                        StartInfo =
                            {
                                FileName = fileName.Replace("/", "\\"),
                                Verb = "Open",
                                WindowStyle = ProcessWindowStyle.Normal
                            }
                    }.Start();
            }
// ReSharper disable EmptyGeneralCatchClause
            catch
// ReSharper restore EmptyGeneralCatchClause
            {
            }
        }
    }
}
