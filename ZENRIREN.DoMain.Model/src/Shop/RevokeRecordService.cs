/*
 * Gives callers Response-wrapped access to revoke records through the injected
 * IRevokeRecordRepository, by adding one record or listing the records of a trade number. Both
 * methods catch any exception, log it at debug level with the class and method name, and return a
 * failure response carrying the exception message. The service keeps no state besides the
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using log4net;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class RevokeRecordService:BaseService
    {
        #region 仓储引用

        private IRevokeRecordRepository _revokeRecordRepository;

        #endregion

        public RevokeRecordService(IRevokeRecordRepository revokeRecordRepository)
            
        {
            _revokeRecordRepository = revokeRecordRepository;
        }


        /// <summary>
        /// 新增撤销记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Response AddRevokeRecord(RevokeRecord model)
        {

            try
            {

                bool r = _revokeRecordRepository.Add(model);
                // The repository's boolean becomes the success flag directly, unlike
                // AddPrintRecord, which always reports success and returns its boolean as data.
                return CreateResponse(r);

            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "RevokeRecordService", "AddRevokeRecord", ex);
                return CreateResponse(false, ex.Message);
            }

        }

        /// <summary>
        /// 获取撤销记录
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<IEnumerable<RevokeRecord>> GetRevokeRecords(string tradeNo)
        {
            try
            {
                var res = _revokeRecordRepository.GetRevokeRecordByTradeNo(tradeNo);

                // Any sequence the repository returns, empty or not, gives success true; only an
                // exception gives false.
                return CreateResponse<IEnumerable<RevokeRecord>>(true, res);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[{0}.{1}]{2}", "RevokeRecordService", "GetRevokeRecords", ex);
                return CreateResponse<IEnumerable<RevokeRecord>>(false, ex.Message);
            }

        }

        #region Log

        /// <summary>
        /// A static logger named after RevokeRecordService through the declaring type of the type
        /// initializer.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
