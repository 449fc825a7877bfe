/*
 * Exposes black-word records through a repository and turns every repository call into a Response,
 * so exceptions never escape. The single-record operations (existence by id, add, save, remove)
 * and the bulk ResetBlackWords pass the repository's boolean into CreateResponse. The query
 * methods GetList and GetAll always report success with whatever sequence the repository returns.
 * On any exception each method logs it, prefixed with its own method name, and returns a failed
 * response carrying the exception message.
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
    /// 黑词管理
    /// </summary>
    public class BlackWordsService : BaseService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        readonly IBlackWordsRepository _blackWordsRepository;
        public BlackWordsService(IBlackWordsRepository blackWordsRepository)
        {
            _blackWordsRepository = blackWordsRepository;
        }

        /// <summary>
        /// Checks by numeric id, and the repository's answer becomes the response outcome.
        /// </summary>
        public Response Exists(int id)
        {
            try
            {
                return CreateResponse(_blackWordsRepository.Exists(id));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Exists:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 添加黑词
        /// </summary>
        /// <param name="blackWordsInfo">黑词</param>
        /// <returns></returns>
        public Response Add(BlackWordsInfo blackWordsInfo)
        {
            try
            {
                return CreateResponse(_blackWordsRepository.Add(blackWordsInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Add:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response Update(BlackWordsInfo blackWordsInfo)
        {
            try
            {
                return CreateResponse(_blackWordsRepository.Save(blackWordsInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Update:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// Hands the whole list of words to the repository in one call; what the reset does with
        /// stored rows is decided there, and this method only reports the boolean it returns.
        /// </summary>
        public Response ResetBlackWords(List<String> list)
        {
            try
            {
                return CreateResponse(_blackWordsRepository.ResetBlackWords(list));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("ResetBlackWords:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response Delete(BlackWordsInfo blackWordsInfo)
        {
            try
            {
                // Removal takes the full entity rather than an id.
                return CreateResponse(_blackWordsRepository.Remove(blackWordsInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Delete:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 根据查询获取
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public Response<IEnumerable<BlackWordsInfo>> GetList(string strWhere)
        {
            try
            {
                // Success is fixed at true here, so an empty or null result from the repository
                // still counts as success; the query condition string is passed on unchanged.
                return CreateResponse(true, _blackWordsRepository.GetList(strWhere));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetList:{0}", ex);
                return CreateResponse<IEnumerable<BlackWordsInfo>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 读取所有黑词
        /// </summary>
        /// <returns></returns>
        public Response<IEnumerable<BlackWordsInfo>> GetAll()
        {
            try
            {
                // As in GetList, the flag is true whenever FindAll returns without throwing.
                return CreateResponse(true, _blackWordsRepository.FindAll());
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetAll:{0}", ex);
                return CreateResponse<IEnumerable<BlackWordsInfo>>(false, ex.Message);
            }
        }
    }
}
