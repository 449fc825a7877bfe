/*
 * Records and reads the trade numbers linked to a send through an ISMSentTradeRepository,
 * returning Response objects rather than throwing. Add passes the repository's boolean to
 * CreateResponse, while GetBy always reports success with the sequence found for a send id. An
 * exception in either method is logged under the method name and returned as a failed response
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
    public class SMSentTradeService : BaseService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        readonly ISMSentTradeRepository _sentTradeRepository;

        public SMSentTradeService(ISMSentTradeRepository sentTradeRepository)
        {
            _sentTradeRepository = sentTradeRepository;
        }

        public Response Add(SMSentTradeInfo sentTradeInfo)
        {
            try
            {
                return CreateResponse(_sentTradeRepository.Add(sentTradeInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Add:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<IEnumerable<SMSentTradeInfo>> GetBy(int sendId)
        {
            try
            {
                // A send with no linked trades still yields success.
                return CreateResponse(true, _sentTradeRepository.GetBy(sendId));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetBy:{0}", ex);
                return CreateResponse<IEnumerable<SMSentTradeInfo>>(false, ex.Message);
            }
        }
    }
}
