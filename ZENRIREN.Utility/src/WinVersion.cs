/*
 * Reports whether the OS version is 5.1, the Windows XP version number.
 */
using System;

namespace ZENRIREN.Utility
{
    public static class WinVersion
    {
        public static bool IsWinXp
        {
            get { return (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1); }
        }
    }
}
