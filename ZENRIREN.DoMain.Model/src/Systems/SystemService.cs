/*
 * Wraps remote API calls for utility data: the public IP, a short URL, the server time and
 * stay-time statistics. Each method posts form fields through ApiClientHttp.PostString and checks
 * the response's Result flag; where data comes back, it decodes it with
 * ConfusionHelper.UnConfusion. Most methods read the token from AppStatusService.Account, so they
 * need a signed-in account first, while GetServerTime takes its token as an argument instead.
 * Failures come back as a failed Response with a message, except that GetServerTime falls back to
 * local time and still reports success.
 */
using System;
using ZENRIREN.DoMain.Infrastructure.Response;
using log4net;
using System.Reflection;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.Utility;
using System.Collections.Generic;
using System.Globalization;

namespace ZENRIREN.DoMain.Model.Systems
{
    public class SystemService : Infrastructure.Services.BaseService
    {
        /// <summary>
        /// Shared static log4net logger, named after this class through reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取公网IP
        /// </summary>
        /// <returns></returns>
        public Response<string> GetPublicNetworkIP()
        {
            try
            {
                var paramsData = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token }
                };
                var response = ApiClientHttp.PostString("system/get_public_network_ip", paramsData);
                if (!response.Result)
                {
                    return CreateResponse<string>(false, response.Msg);
                }

                // Result is always true at this point, since a false value returned above, so this
                // is a success response carrying the decoded string.
                return CreateResponse(response.Result, ConfusionHelper.UnConfusion<string>(response.Data), "");
            }
            catch (AggregateException exception)
            {
                // AggregateException is answered without a log entry; its text comes from
                // ErrorHelper.GetErrorMsg.
                return CreateResponse<string>(false, ErrorHelper.GetErrorMsg(exception));
            }
            catch (Exception ex)
            {
                // Log entries from this handler carry the TdlApiServices.RegisterV2 tag, not this
                // method's name.
                Logger.Error("[TdlApiServices.RegisterV2]", ex);
                return CreateResponse<string>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取短连接 token=string
        /// sourceurl = $value
        /// </summary>
        /// <returns></returns>
        public Response<string> GetShortUrl(string sourceurl)
        {
            try
            {
                // The long URL is sent as given under source_url; nothing here checks that it is a
                // valid or non-empty URL.
                var paramsData = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "source_url", sourceurl },
                };
                var response = ApiClientHttp.PostString("tools/get_short_url", paramsData);
                if (!response.Result)
                {
                    return CreateResponse<string>(false, response.Msg);
                }

                var data = ConfusionHelper.UnConfusion<string>(response.Data);
                var model = CreateResponse(true, data, "");
                return model;
            }
            catch (Exception ex)
            {
                // Log entries from this handler carry the GetServerTime tag.
                Logger.ErrorFormat("【SystemService.GetServerTime】{0}", ex);
                return CreateResponse<string>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public Response<long> GetServerTime(string token = "")
        {
            try
            {
                // The token comes from the argument, not from AppStatusService, so the time can be
                // fetched before sign-in; the default sends an empty token.
                var paramsData = new Dictionary<string, string>
                {
                    { "token", token }
                };
                var response = ApiClientHttp.PostString("system/get_time", paramsData);
                if (!response.Result)
                {
                    return CreateResponse<long>(false, response.Msg);
                }

                var data = ConfusionHelper.UnConfusion<string>(response.Data);
                // A blank payload falls back to the local clock through TimeParse.ToTimeStamp. Any
                // other text must parse as a long, or long.Parse throws and the catch below takes
                // over.
                var model = CreateResponse<long>(true, string.IsNullOrWhiteSpace(data) ? TimeParse.ToTimeStamp(DateTime.Now) : long.Parse(data));
                return model;
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【SystemService.GetServerTime】{0}", ex);
                // Every exception still yields a success response with the local timestamp, so
                // callers cannot tell server time from local time by the flag.
                return CreateResponse<long>(true, TimeParse.ToTimeStamp(DateTime.Now));
            }
        }

        /// <summary>
        /// 插入 停留时长设置
        /// token = ''
        ///   fun_id = 功能ID
        ///   acount_id = ?
        ///   time = 停留时长
        ///   describe = 操作介绍
        /// </summary>
        /// <returns></returns>
        public Response StatisticSetStayFun(StayFun stayFun)
        {
            try
            {
                // Numbers are formatted with the invariant culture so the server gets plain
                // digits. fun_id is the enum's integer value, so a member with value 3 is sent as
                // 3, and acount_id carries SellerId.
                var paramsData = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "fun_id", ((int)stayFun.StatisticStayEnum).ToString(CultureInfo.InvariantCulture) },
                    { "acount_id", stayFun.SellerId.ToString(CultureInfo.InvariantCulture) },
                    { "stay_time", stayFun.StayTime.ToString(CultureInfo.InvariantCulture) },
                    { "describe", stayFun.Describe }
                };
                var response = ApiClientHttp.PostString("statistic/set_stay_fun", paramsData);
                if (!response.Result)
                {
                    return CreateResponse(false, response.Msg);
                }

                // Success carries no data, and the reply's Data is not read.
                var model = CreateResponse(true);
                return model;
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【SystemService.StatisticSetStayFun】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 插入 停留时长设置
        /// token = ''
        ///   fun_id = 功能ID
        ///   acount_id = ?
        ///   time = 停留时长
        ///   describe = 操作介绍
        /// </summary>
        /// <returns></returns>
        public Response StatisticSetStayFun(Enum.StatisticStayEnum statisticStayEnum, int stayTime, string describe, long sellerId)
        {
            // Posts the same fields to the same endpoint as the StayFun overload, built from
            // separate arguments.
            try
            {
                var paramsData = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "fun_id", ((int)statisticStayEnum).ToString(CultureInfo.InvariantCulture) },
                    { "acount_id", sellerId.ToString(CultureInfo.InvariantCulture) },
                    { "stay_time", stayTime.ToString(CultureInfo.InvariantCulture) },
                    { "describe", describe }
                };
                var response = ApiClientHttp.PostString("statistic/set_stay_fun", paramsData);
                if (!response.Result)
                {
                    return CreateResponse(false, response.Msg);
                }

                var model = CreateResponse(true);
                return model;
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【SystemService.StatisticSetStayFun】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
    }
}
