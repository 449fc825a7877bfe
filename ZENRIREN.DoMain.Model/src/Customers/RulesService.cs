/*
 * Wraps an IRulesRepository so that adding, listing, saving and removing postage rules return
 * Response objects instead of throwing. Each method calls the repository once and converts the
 * result. On an exception it logs the exception with the method name in brackets and returns a
 * failed response holding the message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;

namespace ZENRIREN.DoMain.Model.Customers
{
    public class RulesService : BaseService
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        readonly IRulesRepository _rulesRepository;

        public RulesService(IRulesRepository rulesRepository)
        {
            _rulesRepository = rulesRepository;
        }

        /// <summary>
        /// 添加单条规则
        /// </summary>
        public Response AddRules(Rules rules)
        {
            try
            {
                return CreateResponse(_rulesRepository.Add(rules));
            }
            catch (Exception e)
            {

                // Failures are written at debug level, so they reach the log only when debug
                // output is enabled for this logger.
                Logger.DebugFormat("【AddRules】{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// 获取所有的邮费规则
        /// </summary>
        public Response<IEnumerable<Rules>> GetRules()
        {
            try
            {
                // The flag is fixed at true, so an empty rule list is reported as success.
                return CreateResponse(true, _rulesRepository.FindAll());
            }
            catch (Exception e)
            {

                Logger.DebugFormat("【GetRules】{0}", e);
                return CreateResponse<IEnumerable<Rules>>(false, e.Message);
            }
        }

        /// <summary>
        /// 修改单条规则
        /// </summary>
        public Response UpdateRules(Rules rules)
        {
            try
            {
                return CreateResponse(_rulesRepository.Save(rules));
            }
            catch (Exception e)
            {

                Logger.DebugFormat("【UpdateRules】{0}", e);
                return CreateResponse(false, e.Message);
            }
        }


        /// <summary>
        /// 删除规则
        /// </summary>
        public Response RemoveRules(Rules rules)
        {
            try
            {
                // Removal takes the full Rules object rather than its id.
                return CreateResponse(_rulesRepository.Remove(rules));
            }
            catch (Exception e)
            {

                Logger.DebugFormat("【RemoveRules】{0}", e);
                return CreateResponse(false, e.Message);
            }
        }
    }
}
