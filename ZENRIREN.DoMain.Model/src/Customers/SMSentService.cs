/*
 * Stores sent-message records and queries them by type through an ISMSentRepository, converting
 * each call into a Response. Add reports the repository's boolean, and the two queries report
 * success with whatever list the repository returns for the given integer. Any exception is logged
 * with the method name and turned into a failed response carrying its message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;

namespace ZENRIREN.DoMain.Model.Customers
{
    public class SMSentService : BaseService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        readonly ISMSentRepository _sentService;

        public SMSentService(ISMSentRepository sentService)
        {
            _sentService = sentService;
        }

        public Response Add(SMSentInfo sentInfo)
        {
            try
            {
                return CreateResponse(_sentService.Add(sentInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Add:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取指定套餐类型的所有信息
        /// </summary>
        public Response<List<SMSentInfo>> GetByPackageType(int type)
        {
            try
            {
                // GetByPackageType and GetByType both take a plain int named type but call
                // different repository queries, so the caller must pick the method that matches
                // the kind of type value it holds.
                return CreateResponse(true, _sentService.GetByPackageType(type));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetByPackageType:{0}", ex);
                return CreateResponse<List<SMSentInfo>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取指定接收类型的所有信息
        /// </summary>
        public Response<List<SMSentInfo>> GetByType(int type)
        {
            try
            {
                return CreateResponse(true, _sentService.GetByType(type));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetByType:{0}", ex);
                return CreateResponse<List<SMSentInfo>>(false, ex.Message);
            }
        }
    }
}
