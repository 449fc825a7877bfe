/*
 * Serves region data for the Pdd side from a local IPddRegionRepository and from the Pdd logistics
 * address API. Each repository method forwards one call and turns any exception into a failed
 * Response with the message, logging the full exception at debug level. The address lookup goes
 * through ApiClientHttp.PddHttpClient and treats a positive ErrorCode in the reply's ErrorResponse
 * as failure.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using System.Reflection;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.pdd;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class PddRegionService : BaseService
    {
        /// <summary>
        /// Set once in the constructor and read by every local lookup and write.
        /// </summary>
        private readonly IPddRegionRepository _regionRepository;

        /// <summary>
        /// Shared static log4net logger, named after this class through reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PddRegionService(IPddRegionRepository regionRepository)
        {
            this._regionRepository = regionRepository;
        }
        /// <summary>
        /// 获取指定级别的省市区
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public Response<ObservableCollection<PddRegion>> GetRegions(int level)
        {
            try
            {
                // Copying into an ObservableCollection enumerates the repository result inside the
                // try, so a failing deferred query is still caught, and a bound view can track
                // later additions.
                return CreateResponse(true, new ObservableCollection<PddRegion>(_regionRepository.FindByLevel(level)));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetRegions(int)】{0}", ex);
                return CreateResponse<ObservableCollection<PddRegion>>(false, ex.Message);
            }
        }


        /// <summary>
        /// 初始化所有省市区
        /// </summary>
        public static void InitNewPddRegion()
        {
            Task.Factory.StartNew(() =>
            {
            });
        }

        /// <summary>
        /// 判断地区是否存在
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        public Response ExistsRegion(long regionId)
        {
            try
            {
                // Unlike the DouYin variant, existence is checked by region id alone, with no
                // parent id.
                return CreateResponse(_regionRepository.Exists(regionId));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【ExistsRegion】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 更新区域库存
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public Response UpdateRegion(PddRegion region)
        {
            try
            {
                // Save is used for updates and Add for inserts; both hand the repository result to
                // CreateResponse unchanged.
                return CreateResponse(_regionRepository.Save(region));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateRegion】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response AddRegion(PddRegion region)
        {
            try
            {
                return CreateResponse(_regionRepository.Add(region));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddRegion】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取区域库存
        /// </summary>
        /// <returns></returns>
        public Response<ObservableCollection<PddRegion>> GetRegions()
        {
            try
            {
                return CreateResponse(true, new ObservableCollection<PddRegion>(_regionRepository.FindAll()));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetRegions()】{0}", ex);
                return CreateResponse<ObservableCollection<PddRegion>>(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取地址库
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<LogisticsAddressGetResponse> PddLogisticsAddressGet(BaseShop baseShop = null)
        {
            try
            {
               // The request carries no shop data, so the call works with the default null
               // baseShop.
               var request = new PddLogisticsAddressGetRequest();
                var ret = ApiClientHttp.PddHttpClient.DoExecute<PddLogisticsAddressGetResponse>(request);
                // A failure needs both a present ErrorResponse and an ErrorCode above zero; a code
                // of zero or less, or no ErrorResponse at all, counts as success.
                if (ret.ErrorResponse != null && ret.ErrorResponse.ErrorCode > 0)
                {
                    return CreateResponse<LogisticsAddressGetResponse>(false,
                        $"code:{ret.ErrorResponse.ErrorCode} msg:{ret.ErrorResponse.ErrorMessage} submsg:{ret.ErrorResponse.SubMsg}");
                }
                // Only the inner LogisticsAddressGetResponse is returned, not the outer reply
                // object, and it is passed on as is even when null.
                return CreateResponse(true, ret.LogisticsAddressGetResponse);
            }
            catch (AggregateException exception)
            {
                // Log entries from this method carry the TradeService prefix, not this class name.
                Logger.Error($"[TradeService.AggregateException.PddLogisticsAddressGet]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse<LogisticsAddressGetResponse>(false, $"系统错误:{exception.Message}");
            }
            catch (Exception exception)
            {
                Logger.Error($"[TradeService.PddLogisticsAddressGet]:{exception}");
                return CreateResponse<LogisticsAddressGetResponse>(false, $"系统错误:{exception.Message}");
            }
        }
    }
}
