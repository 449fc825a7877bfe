/*
 * Gives callers access to print-record storage as Response objects. Each public method passes its
 * arguments unchanged to the injected IPrintRecordRepository and wraps what comes back. Removals
 * and revoke updates take their success flag from the repository's boolean. The add method and the
 * queries report success whenever the repository returns without throwing, even for empty results.
 * Every method catches any exception, logs it at debug level under the class and method name
 * through the shared static Logger, and returns a failure whose message is the exception's
 * message. Only the repository reference is held, so the calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using log4net;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Apart from the repository it holds no state; the CreateResponse overloads every method
    /// relies on come from BaseService.
    /// </summary>
    public class PrintRecordService:BaseService
    {
        #region 仓储引用

        /// <summary>
        /// Set once in the constructor and never checked for null, so a null repository surfaces as
        /// an exception that each method catches and returns as a failure.
        /// </summary>
        private IPrintRecordRepository _printRecordRepository;

        #endregion

        public PrintRecordService(IPrintRecordRepository printRecordRepository)
            
        {
            _printRecordRepository = printRecordRepository;
        }

        #region 删除打印记录
        /// <summary>
        /// 删除打印记录
        /// </summary>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response RemovePrintRecordWithTime(long endTime)
        {

            // The response flag mirrors the repository's boolean and the success or failure text
            // is chosen to match it; an exception instead yields false with the exception text.
            try
            {

                // endTime is a long, so this call resolves to the long overload of Remove rather
                // than the trade-number one below.
                var res = _printRecordRepository.Remove(endTime);
                return CreateResponse(res, res ? "成功" : "失败");

            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "RemovePrintRecordWithTime", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 删除打印记录
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response RemovePrintRecord(string tradeNo)
        {

            try
            {

                // Same pattern as the time-based removal, but it resolves to the string overload
                // of Remove, keyed by trade number.
                var res = _printRecordRepository.Remove(tradeNo);
                return CreateResponse(res, res ? "成功" : "失败");

            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "RemovePrintRecord", ex);
                return CreateResponse(false, ex.Message);
            }

        }
        #endregion 
        #region 更新打印记录是否撤销
        /// <summary>
        /// 更新打印记录是否撤销
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response UpdatePrintRecordForIsRevoke(string tradeNo)
        {

            try
            {

                // Marks revocation by trade number; the flag and message follow the repository's
                // boolean, as in the removal methods.
                var res = _printRecordRepository.UpdatePrintRecordForIsRevoke(tradeNo);
                return CreateResponse(res, res ? "成功" : "失败");

            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "UpdatePrintRecordForIsRevoke", ex);
                return CreateResponse(false, ex.Message);
            }

        }

        /// <summary>
        /// 更新打印记录是否撤销
        /// </summary>
        /// <returns></returns>
        public Response UpdatePrintRecordForIsRevoke(PrintRecord model)
        {

            try
            {

                // This overload hands over the whole PrintRecord; which of its fields are used is
                // decided in the repository.
                var res = _printRecordRepository.UpdatePrintRecordForIsRevoke(model);
                return CreateResponse(res, res ? "成功" : "失败");

            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "UpdatePrintRecordForIsRevoke", ex);
                return CreateResponse(false, ex.Message);
            }

        }

        #endregion
        /// <summary>
        /// 新增打印记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Response<bool> AddPrintRecord(PrintRecord model)
        {

            try
            {

                // Unlike the other writes, the flag is fixed at true once Add returns, and the
                // repository's boolean travels as the response data. Example: Add returning false
                // gives flag true, data false and the success text, so callers must read the data
                // to know whether the insert took effect.
                bool r = _printRecordRepository.Add(model);
                return CreateResponse(true, r, "成功");

            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "AddPrintRecord", ex);
                // Only an exception makes this method report false.
                return CreateResponse<bool>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录详细信息
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public Response<IEnumerable<PrintRecord>> GetPrintRecordsByFilter(string filter)
        {
            try
            {
                // The filter string is passed through untouched; its syntax is whatever the
                // repository accepts.
                var res = _printRecordRepository.GetPrintRecordsByFilter(filter);

                // Any sequence the repository returns, including an empty one, gives success true.
                return CreateResponse<IEnumerable<PrintRecord>>(true, res,"成功");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecordsByFilter", ex);
                return CreateResponse<IEnumerable<PrintRecord>>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<IEnumerable<PrintRecord>> GetPrintRecordsByPrintTime(long startTime, long endTime, string mdTypes, int shopId)
        {
            try
            {
                // mdTypes arrives as a string and is passed through as is, unlike the two
                // overloads below that take a single Enum.MdType value.
                var res = _printRecordRepository.GetPrintRecordsByPrintTime(startTime, endTime, mdTypes, shopId);

                return CreateResponse<IEnumerable<PrintRecord>>(true, res, "成功"); 
            }
            catch (Exception ex)
            {
                // All three GetPrintRecordsByPrintTime overloads log under the same method label,
                // so a log line does not show which overload threw.
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecordsByPrintTime", ex);
                return CreateResponse<IEnumerable<PrintRecord>>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<IEnumerable<PrintRecord>> GetPrintRecordsByPrintTime(long startTime, long endTime, Enum.MdType mdType)
        {
            try
            {
                // startTime and endTime are longs passed on without checks, so their order and
                // units are left to the repository.
                var res = _printRecordRepository.GetPrintRecordsByPrintTime(startTime, endTime, mdType);

                return CreateResponse<IEnumerable<PrintRecord>>(true, res,"成功"); 
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecordsByPrintTime", ex);
                return CreateResponse<IEnumerable<PrintRecord>>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<IEnumerable<PrintRecord>> GetPrintRecordsByPrintTime(long startTime, long endTime, Enum.MdType mdType, int shopId)
        {
            try
            {
                // Same time-range query, further narrowed by shopId.
                var res = _printRecordRepository.GetPrintRecordsByPrintTime(startTime, endTime, mdType, shopId);

                return CreateResponse<IEnumerable<PrintRecord>>(true, res,"成功"); 
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecordsByPrintTime", ex);
                return CreateResponse<IEnumerable<PrintRecord>>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<IEnumerable<PrintRecord>> GetPrintRecords(string tradeNo)
        {
            try
            {
                // Uses the repository's trade-number lookup and returns its sequence without
                // change.
                var res = _printRecordRepository.GetPrintRecordsByTradeNo(tradeNo);

                return CreateResponse<IEnumerable<PrintRecord>>(true, res, "成功"); 
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecords", ex);
                return CreateResponse<IEnumerable<PrintRecord>>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="tradeids"></param>
        /// <returns></returns>
        public Response<Dictionary<string, int>> GetPrintRecordCount(string tradeids, Enum.MdType mdType = Enum.MdType.发货单)
        {
            try
            {
                // When the caller omits mdType it defaults to Enum.MdType.发货单. The dictionary of
                // string keys to int counts is built entirely by the repository.
                var res = _printRecordRepository.GetPrintRecordCount(tradeids, mdType);

                return CreateResponse<Dictionary<string,int>>(true, res, "成功"); 
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecordCount", ex);
                return CreateResponse<Dictionary<string, int>>(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取打印记录条数
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public Response<int> GetPrintRecordCountByFilter(string filter)
        {
            try
            {
                // Takes the same kind of raw filter string as GetPrintRecordsByFilter, but returns
                // only a count.
                var res = _printRecordRepository.GetPrintRecordCountByFilter(filter);

                return CreateResponse<int>(true, res, "成功");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "PrintRecordService", "GetPrintRecordCountByFilter", ex);
                return CreateResponse<int>(false, ex.Message);
            }

        }


        #region Log

        /// <summary>
        /// Created in the static field initializer, where GetCurrentMethod is the type initializer,
        /// so DeclaringType is PrintRecordService and log entries carry this class's name; being
        /// static, it exists before any method can log.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
