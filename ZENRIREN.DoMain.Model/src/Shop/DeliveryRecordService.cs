/*
 * Wraps the delivery record repository in Response objects, for adding a record and for fetching
 * the records of one trade number. Each method calls the repository inside try/catch. A thrown
 * exception is logged at debug level and returned as a failed response carrying the exception
 * message, so it does not reach the caller.
 */
using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Infrastructure.Response;
using System;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class DeliveryRecordService : BaseService
    {
        /// <summary>
        /// Per instance, so each service keeps the repository it was constructed with.
        /// </summary>
        IDeliveryRecordRepository _deliveryRecordRepository;
        /// <summary>
        /// Static, so every instance shares one logger, named after the declaring type found
        /// through reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The repository is stored without a check; if it is null, the catch in each method turns
        /// the resulting exception into a failed response.
        /// </summary>
        public DeliveryRecordService(IDeliveryRecordRepository deliveryRecordRepository)
        {
            _deliveryRecordRepository = deliveryRecordRepository;
        }

        public Response AddDeliveryRecord(DeliveryRecord model)
        {
            try
            {
                var result = (_deliveryRecordRepository).Add(model);
                // The Boolean from Add is both the success flag and the choice between the 成功 and
                // 失败 messages.
                return CreateResponse(result, result ? "成功" : "失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[DeliveryRecordService.AddDeliveryRecord]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<IEnumerable<DeliveryRecord>> GetDeliveryRecords(string tradeNo)
        {
            try
            {
                var models = _deliveryRecordRepository.GetDeliveryRecordsByTradeNo(tradeNo);
                // Success is reported whenever the query does not throw, even when it returns
                // nothing; the sequence is passed on as returned.
                return CreateResponse(true, models, "成功");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[DeliveryRecordService.GetDeliveryRecords]{0}", ex);
                // On failure the response carries only the message, with no sequence.
                return CreateResponse<IEnumerable<DeliveryRecord>>(false,  ex.Message);
            }   
        }
    }
}
