/*
 * Answers questions about other installed programs from the Windows registry and manages this
 * program's own entry in the current user's Run key. The install checks read App Paths, Uninstall
 * and Run values with Registry.GetValue, which returns null when the key is absent. The two Start
 * methods launch whichever path those lookups return. IsAutoStartEnabled and SetAutoStart meet in
 * one place: PddSystem and CurrentUserRunKey name the same HKCU Run key, so the reader sees the
 * TaodaliV5 value that the writer stores or deletes.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows;

namespace ZENRIREN.Utility
{
    public static class Active
    {
        //CurrentUserRunKey
        private const string CurrentUserRunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        const string System32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\CNPrintClient.exe";
        const string System64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\CNPrintClient.exe";
        const string PddSystem = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run";
        const string JdSystem = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{0CC4FA9D-BD67-4F74-AC55-04F7E02CC539}_is1";

        public const string TaodaV5AutoStartName = "TaodaliV5";
        /// <summary>
        /// Reads the default value of the App Paths key, trying System32 first and System64 second.
        /// Because "" is passed as the fallback, null comes back only when the key itself is
        /// missing; an existing key with no default value gives "". The result is stored in
        /// _cainiaoinstall, and when neither key exists the last stored value (null at first) is
        /// returned.
        /// </summary>
        public static string CaiNiaoInstall
        {
            get
            {
                if (Registry.GetValue(System32, "", "") != null)
                {
                    _cainiaoinstall = Registry.GetValue(System32, "", "").ToString();
                }
                else if (Registry.GetValue(System64, "", "") != null)
                {
                    _cainiaoinstall = Registry.GetValue(System64, "", "").ToString();
                }
                return _cainiaoinstall;
            }
        }

        private static string _cainiaoinstall;
        
        /// <summary>
        /// Returns the DisplayIcon value of the JdSystem uninstall entry, or "" when the key or
        /// value is missing, so that StartJdInstall can test it with IsNullOrWhiteSpace.
        /// </summary>
        public static string JdPath
        {
            get
            {
                var  jidong = Registry.GetValue(JdSystem,"DisplayIcon",null);

                if (jidong == null)
                {
                    return "";
                }
                return jidong.ToString();
            }
        }

        /// <summary>
        /// True only when that same DisplayIcon value exists and holds non-whitespace text.
        /// </summary>
        public static bool IsInstallJd
        {
            get
            {
                var  jidong = Registry.GetValue(JdSystem,"DisplayIcon",null);

                if (jidong == null)
                {
                    return false;
                }
                return !string.IsNullOrWhiteSpace(jidong.ToString());
            }
        }

        /// <summary>
        /// Reads the PDDPrintClient value in the current user's Run key, or "" when it is absent.
        /// </summary>
        public static string PddPath
        {
            get
            {
                var path = Registry.GetValue(PddSystem, "PDDPrintClient", null);

                if (path == null)
                {
                    return "";
                }
                return path.ToString();
            }

        }

        public static void StartJdInstall()
        {
            try
            {
                // JdPath reads the registry again on each access. When there is no path, nothing
                // starts, and any launch failure is swallowed, so the caller gets no signal.
                if (string.IsNullOrWhiteSpace(JdPath))
                    return;
                Process.Start(new ProcessStartInfo()
                {
                    FileName = JdPath,
                    Arguments = ""
                });

            }
            catch
            {
            }
        }

        public static void StartCainiaoInstall()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(CaiNiaoInstall)) return;
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.FileName = CaiNiaoInstall;
                processInfo.Arguments = "";

                // Launches the registry path as it stands. A null or blank result has already
                // returned early, and any exception from Process.Start is swallowed.
                Process.Start(CaiNiaoInstall);
            }
            catch (Exception)
            {

            }
        }

        public static bool IsInstallNewPdd
        {
            // The null default is returned when the key or the value is missing, so this is
            // true only when the PDDPrintClient value is present.
            get { return Registry.GetValue(PddSystem, "PDDPrintClient", null) != null; }
        }

        /// <summary>
        /// True when either App Paths key exists, even if its default value is empty, because the
        /// "" fallback only becomes null for a missing key.
        /// </summary>
        public static bool IsInstallNewCaiNiao
        {
            get
            {
                return Registry.GetValue(System32, "", "") != null || Registry.GetValue(System64, "", "") != null;
            }
        }

        /// <summary>
        /// A present but blank TaodaliV5 value counts the same as no value.
        /// </summary>
        public static bool IsAutoStartEnabled()
        {
            var value = Registry.GetValue(PddSystem, TaodaV5AutoStartName, null);
            return value != null && !string.IsNullOrWhiteSpace(value.ToString());
        }

        /// <summary>
        /// Returns true when the Run key was updated or had nothing to remove. Returns false when
        /// the key can't be opened, when enabling is asked with a blank path, or when any registry
        /// call throws.
        /// </summary>
        public static bool SetAutoStart(string exePath, bool enabled)
        {
            try
            {
                using (var runKey = Registry.CurrentUser.OpenSubKey(CurrentUserRunKey, true))
                {
                    if (runKey == null)
                        return false;

                    if (enabled)
                    {
                        if (string.IsNullOrWhiteSpace(exePath))
                            return false;
                        // The path is wrapped in double quotes so that a path containing spaces is
                        // run as one executable rather than split at the first space.
                        runKey.SetValue(TaodaV5AutoStartName, "\"" + exePath + "\"");
                    }
                    else
                    {
                        // Deleting with throwOnMissingValue set to false makes disabling twice
                        // harmless.
                        if (runKey.GetValue(TaodaV5AutoStartName) != null)
                            runKey.DeleteValue(TaodaV5AutoStartName, false);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
