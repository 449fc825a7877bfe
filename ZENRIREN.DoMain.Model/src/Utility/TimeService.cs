/*
 * Keeps a shared offset between the server clock and the local clock. ServerTime is local now plus
 * that offset. The offset stays at zero until InitServerTime has run successfully.
 */
using log4net;
using ZENRIREN.DoMain.Model.Systems;
using ZENRIREN.Utility;
using System;
using System.Reflection;

namespace ZENRIREN.DoMain.Model.Utility
{
    public static class TimeService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly SystemService SystemService = new SystemService();
        private static TimeSpan _diffTime;

        public static void InitServerTime()
        {
            try
            {
                var serverTimeT = SystemService.GetServerTime("");
                // When the service reports failure, the offset is reset to zero, so ServerTime
                // falls back to the local clock.
                if (!serverTimeT.IsSuccess)
                {
                    _diffTime = TimeSpan.FromSeconds(0);
                    return;
                }
                var serverTime = TimeParse.ToDateTime(serverTimeT.Data);
                // Example: the server says 10:00:05 and local now is 10:00:00, so the offset is +5
                // s and ServerTime runs five seconds ahead of local time.
                _diffTime = serverTime.Subtract(DateTime.Now);
            }
            catch (Exception ex)
            {
                // An exception is only logged, and _diffTime keeps whatever value it held before.
                Logger.ErrorFormat("InitServerTime:{0}", ex);
            }
        }

        public static DateTime ServerTime => DateTime.Now.Add(_diffTime);
    }
}
