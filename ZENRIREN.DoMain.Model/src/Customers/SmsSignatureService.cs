/*
 * Manages SMS signatures through an ISmsSignatureRepository, giving every operation a Response
 * result instead of an exception. Exists checks by signature content, Add and Update hand the
 * whole record to the repository, and GetList passes a query condition string through unchanged.
 * Boolean repository results become the response outcome, and GetList always reports success with
 * its sequence. Any exception is logged under the method name and returned as a failed response
 * with its message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 签名
    /// </summary>
    public class SmsSignatureService : BaseService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once in the constructor and used by every method.
        /// </summary>
        readonly ISmsSignatureRepository _smsSignatureRepository;

        public SmsSignatureService(ISmsSignatureRepository smsSignatureRepository)
        {
            _smsSignatureRepository = smsSignatureRepository;
        }

        /// <summary>
        /// Checks by signature content text rather than by id; how matches are decided is up to the
        /// repository.
        /// </summary>
        public Response Exists(string content)
        {
            try
            {
                return CreateResponse(_smsSignatureRepository.Exists(content));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Exists:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 添加签名
        /// </summary>
        /// <param name="smsSignatureInfo">签名</param>
        /// <returns></returns>
        public Response Add(SmsSignatureInfo smsSignatureInfo)
        {
            try
            {
                return CreateResponse(_smsSignatureRepository.Add(smsSignatureInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Add:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 编辑签名
        /// </summary>
        /// <param name="smsSignatureInfo">签名</param>
        /// <returns></returns>
        public Response Update(SmsSignatureInfo smsSignatureInfo)
        {
            try
            {
                // Update goes through the repository's Save with the full record.
                return CreateResponse(_smsSignatureRepository.Save(smsSignatureInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Update:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 根据查询获取
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public Response<IEnumerable<SmsSignatureInfo>> GetList(string strWhere)
        {
            try
            {
                // Success is true whenever the repository returns, even for an empty result.
                return CreateResponse(true, _smsSignatureRepository.GetList(strWhere));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetList:{0}", ex);
                return CreateResponse<IEnumerable<SmsSignatureInfo>>(false, ex.Message);
            }
        }
    }
}
