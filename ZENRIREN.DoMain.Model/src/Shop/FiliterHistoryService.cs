/*
 * Exposes filter history storage to callers as Response objects, for removing and adding entries,
 * listing all of them and listing those of one filter type. Each method wraps its repository call
 * in try/catch. An exception is logged at debug level under the method's name and returned as a
 * failed response holding the exception message. Both list methods copy the repository's results
 * into a new ObservableCollection, so the caller gets a collection that reports additions and
 * removals, while edits to it do not reach the repository.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class FiliterHistoryService : BaseService
    {
        /// <summary>
        /// Per instance, so each service keeps the repository it was constructed with.
        /// </summary>
        IFiliterHistoryRepository _filiterHistoryRepository;
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public FiliterHistoryService(IFiliterHistoryRepository filiterHistoryRepository)
        {
            _filiterHistoryRepository = filiterHistoryRepository;
        }

        public Response RemoveFiliterHistory(FiliterHistory entity)
        {
            try
            {
                var result = (_filiterHistoryRepository).Remove(entity);
                // The Boolean from Remove is both the success flag and the choice between the 删除成功
                // and 删除失败 messages.
                return CreateResponse(result, result ? "删除成功" : "删除失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[FiliterHistoryService.RemoveFiliterHistory]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<ObservableCollection<FiliterHistory>> GetFiliterHistorys()
        {
            try
            {

                var entitys = _filiterHistoryRepository.FindAll();
                // An empty result still gives a success response, with an empty collection and an
                // empty message. A null sequence from FindAll makes the ObservableCollection
                // constructor throw, and the catch turns that into a failure.
                return CreateResponse(true, new ObservableCollection<FiliterHistory>(entitys), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[FiliterHistoryService.GetFiliterHistorys]{0}", ex);
                // The failed response carries the message and no collection.
                return CreateResponse<ObservableCollection<FiliterHistory>>(false, ex.Message);
            }
        }

        public Response<ObservableCollection<FiliterHistory>> GetFiliterHistorysByFiliterType(FiliterTypeEnum filiterTypeEnum)
        {
            try
            {
               // Selecting by type is done entirely in the repository; the service only copies and
               // wraps the result.
               var entitys = _filiterHistoryRepository.FindFiliterHistories(filiterTypeEnum);
               return CreateResponse(true, new ObservableCollection<FiliterHistory>(entitys), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[FiliterHistoryService.GetFiliterHistorysByFiliterType]{0}", ex);
                return CreateResponse<ObservableCollection<FiliterHistory>>(false, ex.Message);
            }
        }

        public Response AddFiliterHistory(FiliterHistory entity)
        {
            try
            {
                var result = (_filiterHistoryRepository).Add(entity);
                // The Boolean from Add picks the success flag and the 添加成功 or 添加失败 message
                // together.
                return CreateResponse(result, result ? "添加成功" : "添加失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("[FiliterHistoryService.AddFiliterHistory]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
    }
}
