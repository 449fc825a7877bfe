/*
 * Wraps an IAppConfigRepository so that each configuration operation returns a Response instead of
 * throwing. The operations are lookups by key (optionally narrowed by a shop identifier), an
 * existence check, add, delete and update. Every public method follows one pattern: it calls the
 * repository once and passes the result to CreateResponse. On any exception it logs the exception
 * through the shared class logger and returns a failed response carrying the exception message.
 * The repository is supplied once through the constructor and used by all calls on the instance.
 */
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// AppConfigService相关服务
    /// </summary>
    public class AppConfigService : BaseService
    {
        /// <summary>
        /// One logger per class, keyed by the declaring type obtained through reflection and shared
        /// by all instances.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IAppConfigRepository _appConfigRepository;

        public AppConfigService(IAppConfigRepository appConfigRepository)
        {
            // Each instance keeps the repository it was built with.
            _appConfigRepository = appConfigRepository;
        }

        /// <summary>
       /// 根据关键字查询 [特殊处理string类型 key]
       /// </summary>
       /// <param name="key">关键字</param>
       /// <returns>返回对象信息</returns>
        public Response<AppConfig> GetByKey(string key)
        {
            try
            {
                // A null entity from the repository is not treated as an error: it yields a
                // response whose success flag is false with the null entity attached, so callers
                // must check the flag before using the data.
                var entity = _appConfigRepository.GetByKey(key);

                return CreateResponse(entity != null, entity);
            }
            catch (System.Exception ex)
            {
                Logger.ErrorFormat("GetByKey:{0}", ex);
                return CreateResponse<AppConfig>(false, ex.Message);
            }
        }


        /// <summary>
       /// 根据关键字查询 [特殊处理string类型 key 和shopident]
       /// </summary>
       /// <param name="key">关键字</param>
       /// <param name="shopIdent"> shopident</param>
       /// <returns>返回对象信息</returns>
        public Response<AppConfig> GetByKey(string key, string  shopIdent)
        {
            try
            {
                // Same lookup narrowed by shop identifier; a missing match again gives a false
                // flag rather than an exception.
                var entity = _appConfigRepository.GetByKey(key,shopIdent);

                return CreateResponse(entity != null, entity);
            }
            catch (System.Exception ex)
            {
                Logger.ErrorFormat("GetBuyKey:{0}", ex);
                return CreateResponse<AppConfig>(false, ex.Message);
            }
        }


        /// <summary>
        /// 判断是否已经存在此键，[特殊处理string类型key]
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>如果存在返回true 不存在则返回false</returns>
        public Response ExistsByKey(string key)
        {
            try
            {
                return CreateResponse(_appConfigRepository.ExistsByKey(key));
            }
            catch (System.Exception ex)
            {
                Logger.ErrorFormat("ExistsByKey:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 添加AppConfig信息
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>返回是否添加成功</returns>
        public Response AddAppConfig(AppConfig entity)
        {
            try
            {
                // The repository's boolean becomes the response outcome directly; a thrown
                // exception is the only path to the failed response that carries a message.
                return CreateResponse(_appConfigRepository.Add(entity));
            }
            catch (System.Exception ex)
            {
                Logger.ErrorFormat("AddAppConfig:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 根据键删除app配置信息，
        /// </summary>
        /// <param name="key">需要删除的key</param>
        /// <returns>返回是否删除成功</returns>
        public Response DeleteByKey(string key)
        {
            try
            {
                // Deletion is by key only, and the repository's boolean result is passed straight
                // through.
                return CreateResponse(_appConfigRepository.DeleteByKey(key));
            }
            catch (System.Exception ex)
            {
                Logger.ErrorFormat("DeleteByKey:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 根据主键修改，[值也修改]
        /// </summary>
        public Response UpdateAppConfig(AppConfig entity)
        {
            try
            {
                return CreateResponse(_appConfigRepository.Save(entity));
            }
            catch (System.Exception ex)
            {
                Logger.ErrorFormat("UpdateAppConfig:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
    }
}
