/*
 * Opens URLs through Windows processes: via explorer.exe in the Windows directory, via the shell
 * with a browser fallback, or by passing a built message link to a hidden browser process.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ZENRIREN.Utility
{
    public class WebUtility
    {
        /// <summary>
        /// 调用默认浏览器打开网址
        /// </summary>
        /// <param name="url"></param>
        public static void GoUrlDefault( string url )
        {
            string exe = "";
            try
            {
                // If GetWindowDir returns empty, Path.Combine yields just "explorer.exe"; all
                // errors here are swallowed.
                exe = Path.Combine( PlatformHelper.GetWindowDir(), "explorer.exe" );
                // Null becomes empty and inner quotes become %22, so the URL stays one quoted
                // argument.
                Process.Start( new ProcessStartInfo( exe, "\"" + (url ?? "").Replace("\"", "%22") + "\"" ) { Verb = "open", UseShellExecute = true } );
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// 打开url网址
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public static bool OpenUrl(string strUrl)
        {
            try
            {
                Process.Start(strUrl);
                return true;
            }
            catch
            {
                // If the shell start throws, the URL is passed to iexplore.exe; an exception there
                // propagates, so the method returns true whenever it returns.
                const string exe = "iexplore.exe";
                Process.Start(exe, strUrl);
                return true;
            }
        }

        /// <summary>
        /// 给指定QQ发送聊天信息 通过内置浏览器方式
        /// </summary>
        /// <param name="qq"></param>
        public static void OpenHelpQQ(string qq)
        {
            try
            {
                // The number is percent-escaped, with null treated as empty, before it is placed
                // in the uin query field.
                string url = String.Format("tencent://message/?uin={0}&fromuserid=no&touserid=no&unionid=YOUR_UNION_ID&WebSiteName=示例商城&Service=19&sigT=YOUR_SIG_T&sigU=YOUR_SIG_U", Uri.EscapeDataString(qq ?? ""));
                string exe = "iexplore.exe";
                Process.Start(new ProcessStartInfo { FileName = exe, Arguments = url, WindowStyle = ProcessWindowStyle.Hidden });
            }
// ReSharper disable EmptyGeneralCatchClause
            catch
// ReSharper restore EmptyGeneralCatchClause
            {
            }
        }
    }
}
