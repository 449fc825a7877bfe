/*
 * Describes a delivery method and wraps ILogisticsRepository in a service whose methods each catch
 * exceptions, log them at debug level and report them as a failed Response carrying the exception
 * message. The write methods use the repository's boolean as the success flag, with the message 成功
 * or 失败. The read methods report success with whatever the repository returned.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class Logistics
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 配送方式名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 配送方式编号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 客户代码
        /// </summary>
        public string RegDlyNo { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable { get; set; }
        /// <summary>
        /// 是否系统大宗配送方式
        /// </summary>
        public bool IsDzEnable { get; set; }
        /// <summary>
        /// 是否系统普通配送方式
        /// </summary>
        public bool IsPtEnable { get; set; }

        /// <summary>
        /// Falls back to 未知 only when Name is null, so a list shows a label even for unnamed
        /// entries; an empty Name still displays as empty.
        /// </summary>
        public override string ToString()
        {
            return Name ?? "未知";
        }
    }
    public class LogisticsService : BaseService
    {
        /// <summary>
        /// Each LogisticsService keeps the repository it was constructed with.
        /// </summary>
        private ILogisticsRepository _logisticsRepository;
        /// <summary>
        /// The logger is named after LogisticsService, so log filters can single out this service's
        /// messages.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public LogisticsService(ILogisticsRepository logisticsRepository)
        {
            _logisticsRepository = logisticsRepository;
        }

        public Response Remove(Logistics entity)
        {
            try
            {
                // A false result is reported as a failure with 失败; it is not turned into an
                // exception.
                bool result = _logisticsRepository.Remove(entity);
                return CreateResponse(result, result ? "成功" : "失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【Remove】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// Passes the whole entity to the repository's Save; which fields are written is left to
        /// the repository.
        /// </summary>
        public Response UpdateCode(Logistics entity)
        {
            try
            {
                bool result = _logisticsRepository.Save(entity);
                return CreateResponse(result, result ? "成功" : "失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateCode】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response Add(Logistics entity)
        {
            try
            {
                bool result = _logisticsRepository.Add(entity);
                return CreateResponse(result, result ? "成功" : "失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【Add】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取物流信息
        /// </summary>
        /// <param name="code">标识代码</param>
        /// <returns></returns>
        public Response<Logistics> GetLogisticsForCode(string code)
        {
            try
            {
                var logistics = _logisticsRepository.GetLogisticsForCode(code);
                // Success is reported for any value the repository returns, including null, so
                // callers should check the data as well as the flag.
                return CreateResponse(true, logistics, "成功");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetGetLogistics】{0}", ex);
                return CreateResponse<Logistics>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取物流信息
        /// </summary>
        /// <returns></returns>
        public Response<IEnumerable<Logistics>> GetLogistics()
        {
            try
            {
                // The sequence is returned as the repository produced it, with no copy made.
                var logistics = _logisticsRepository.FindAll();
                return CreateResponse(true, logistics, "成功");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetLogistics】{0}", ex);
                return CreateResponse<IEnumerable<Logistics>>(false, ex.Message);
            }
        }
    }
}
