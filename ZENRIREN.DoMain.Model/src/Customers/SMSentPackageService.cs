/*
 * Records and reads the package numbers linked to a send through an ISMSentPackageRepository,
 * returning Response objects. Add passes the repository's boolean into CreateResponse, while GetBy
 * always reports success with the sequence returned for a send id. Exceptions are logged with the
 * method name and come back as a failed response carrying the message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;

namespace ZENRIREN.DoMain.Model.Customers
{
    public class SMSentPackageService : BaseService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        readonly ISMSentPackageRepository _sentPackageRepository;

        public SMSentPackageService(ISMSentPackageRepository sentPackageRepository)
        {
            _sentPackageRepository = sentPackageRepository;
        }

        public Response Add(SMSentPackageInfo sentTradeInfo)
        {
            try
            {
                return CreateResponse(_sentPackageRepository.Add(sentTradeInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Add:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<IEnumerable<SMSentPackageInfo>> GetBy(int sendId)
        {
            try
            {
                // Even an empty or null sequence counts as success; only an exception gives a
                // false flag.
                return CreateResponse(true, _sentPackageRepository.GetBy(sendId));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetBy:{0}", ex);
                return CreateResponse<IEnumerable<SMSentPackageInfo>>(false, ex.Message);
            }
        }
    }
}
