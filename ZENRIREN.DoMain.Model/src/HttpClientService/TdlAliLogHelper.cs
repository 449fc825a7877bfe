using System;
using Top.Api;
using Top.Api.Util;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Helpers of the Alibaba compliance-log (OSE) posts.
    /// </summary>
    public static class TdlAliLogHelper
    {
        /// <summary>
        /// Unix time in milliseconds of a local time.
        /// </summary>
        public static long DateTimeToMs(DateTime time)
        {
            return TimeParse.ToTimeStampMilliseconds(time);
        }

        /// <summary>
        /// The sign of a log post: the TOP md5 sign of its parameters under the log app's secret
        /// (setting AliLogAppSecret).
        /// </summary>
        public static string GetSign(TopDictionary parameters)
        {
            return TopUtils.SignTopRequest(parameters, ClientHttpHelper.Setting("AliLogAppSecret"));
        }
    }
}
