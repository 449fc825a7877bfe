/*
 * Converts between DateTime and Unix timestamps in seconds or milliseconds, taking the Unix epoch
 * converted to the local time zone as the starting point.
 */
using System;

namespace ZENRIREN.Utility
{
    public static class TimeParse
    {
        /// <summary>
        /// 时间戳：从1970年1月1日0点到现在的秒数
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this long seconds)
        {
            // The epoch DateTime has an unspecified Kind, which TimeZone.ToLocalTime treats as
            // UTC. On a UTC+8 machine, 0 seconds therefore gives 08:00 local, and every result is
            // local time.
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime
                                (1970, 1, 1)).AddSeconds(seconds);
        }

        /// <summary>
        /// 时间戳，从1970年1月1日0点到现在的毫秒数
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static DateTime ToDateTimeForMilliseconds(this long milliseconds)
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime
                                (1970, 1, 1)).AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// 将日期时间转换为Unix时间戳（精确到秒）
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static long ToTimeStamp(this DateTime dt)
        {
            // dt is subtracted as if it were local time whatever its Kind, so a UTC value is off
            // by the local offset; the cast truncates fractional seconds toward zero.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var toNow = dt - dtStart;
            return (long)toNow.TotalSeconds;
        }

        /// <summary>
        /// 将日期时间转换为Unix时间戳（精确到毫秒）
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static long ToTimeStampMilliseconds(this DateTime dt)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var toNow = dt - dtStart;
            return (long)toNow.TotalMilliseconds;
        }
    }
}
