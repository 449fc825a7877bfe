/*
 * Serves region data from two sources: a local repository of DyRegion records and the DouYin
 * address API. Each repository method forwards one call and wraps the outcome in a Response,
 * turning any exception into a failed response with the exception message and a debug-level log
 * entry. The two API methods send the shop's SessionKey as the access token through
 * DouYinHttpClient and accept only code 10000 as success. The province lookup can also answer from
 * a canned JSON reply held in a static field, which skips the network.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using log4net;
using System.Reflection;
using DevExpress.Mvvm;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Callers learn of failures through the returned Response flag and message; no public method
    /// here lets an exception escape.
    /// </summary>
    public class DyRegionService : BaseService
    {
        /// <summary>
        /// Injected through the constructor and used by every local lookup and write. It is stored
        /// without a null check, so a null repository shows up later as a failed response.
        /// </summary>
        private readonly IDyRegionRepository _regionRepository;

        /// <summary>
        /// Static, so all instances share one log4net logger, named after this class through
        /// reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DyRegionService(IDyRegionRepository regionRepository)
        {
            this._regionRepository = regionRepository;
        }

        /// <summary>
        /// 获取指定级别的省市区
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public Response<ObservableCollection<DyRegion>> GetRegions(int level)
        {
            try
            {
                // Building the ObservableCollection enumerates the repository result inside the
                // try, so a failing deferred query is still caught, and a bound view can track
                // later additions; level is passed through unchecked.
                return CreateResponse(true, new ObservableCollection<DyRegion>(_regionRepository.FindByLevel(level)));
            }
            catch (Exception ex)
            {
                // Only the message reaches the caller; the full exception, with its stack trace,
                // goes to the log at debug level.
                Logger.DebugFormat("【GetRegions(int)】{0}", ex);
                return CreateResponse<ObservableCollection<DyRegion>>(false, ex.Message);
            }
        }


        /// <summary>
        /// 初始化所有省市区
        /// </summary>
        public static void InitNewDyRegion()
        {
            Task.Factory.StartNew(() =>
            {
            });
        }

        /// <summary>
        /// 判断地区是否存在
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public Response ExistsRegion(long regionId, long parentId)
        {
            try
            {
                // Both ids are passed through, so the check is for the pair rather than the region
                // id alone; the repository's answer is handed to CreateResponse as is.
                return CreateResponse(_regionRepository.Exists(regionId, parentId));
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
        public Response UpdateRegion(DyRegion region)
        {
            try
            {
                // Update goes through the repository's Save, while AddRegion below calls Add
                // instead.
                return CreateResponse(_regionRepository.Save(region));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateRegion】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response AddRegion(DyRegion region)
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
        public Response<ObservableCollection<DyRegion>> GetRegions()
        {
            try
            {
                return CreateResponse(true, new ObservableCollection<DyRegion>(_regionRepository.FindAll()));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetRegions()】{0}", ex);
                return CreateResponse<ObservableCollection<DyRegion>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取省级地址
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="isNew">测试数据为false</param>
        /// <returns></returns>
        public Response<DouYinAddressGetProvinceResponse> GetDouYinAddressGetProvince(BaseShop baseShop,bool isNew)
        {
            try
            {
                // When isNew is false, the canned Json reply is returned without a network call
                // and without reading baseShop, so baseShop may be null in that case only.
                if (!isNew)
                {
                    var douYinAddressGetProvinceResponses = JsonConvert.DeserializeObject<DouYinAddressGetProvinceResponse>(Json);
                    return CreateResponse(true, douYinAddressGetProvinceResponses);
                }
                // The shop's SessionKey serves as the API access token; a null baseShop here
                // throws and ends in the generic catch below.
                var request = new DouYinAddressGetProvinceRequest
                {
                    AccessToken = baseShop.SessionKey
                };
                var ret = DouYinHttpClient.DoExecute<DouYinAddressGetProvinceResponse>(request);
                // Only code 10000 counts as success. Any other code yields a failure whose message
                // joins sub_code and sub_msg with no separator, so sub_code x with sub_msg y reads
                // xy.
                if (ret.code != 10000)
                {
                    return CreateResponse<DouYinAddressGetProvinceResponse>(false,
                        $"{ret.sub_code}{ret.sub_msg}");
                }
                return CreateResponse(true, ret);
            }
            catch (AggregateException exception)
            {
                // AggregateException has to be caught before Exception, or this handler could not
                // run. ErrorHelper.GetErrorMsg builds the logged text, while the caller gets only
                // the outer Message.
                Logger.Error($"[DyRegionService.AggregateException.GetDouYinAddressGetProvince]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse<DouYinAddressGetProvinceResponse>(false, $"系统错误:{exception.Message}");
            }
            catch (Exception exception)
            {
                Logger.Error($"[DyRegionService.GetDouYinAddressGetProvince]:{exception}");
                return CreateResponse<DouYinAddressGetProvinceResponse>(false, $"系统错误:{exception.Message}");
            }
        }
        /// <summary>
        /// 根据省id获取市和区id集合
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public Response<DouYinAddressGetAreasByProvinceResponse> GetDouYinAddressGetAreasByProvince(BaseShop baseShop,long provinceId)
        {
            try
            {
                // The province id is sent as given, with no local check, so the API alone decides
                // whether a zero or unknown id is valid.
                var request = new DouYinAddressGetAreasByProvinceRequest
                {
                    AccessToken = baseShop.SessionKey,
                    ProvinceId= provinceId
                };
                var ret = DouYinHttpClient.DoExecute<DouYinAddressGetAreasByProvinceResponse>(request);
                // Same success rule as the province call: any code other than 10000 is a failure
                // carrying sub_code and sub_msg.
                if (ret.code != 10000)
                {
                    return CreateResponse<DouYinAddressGetAreasByProvinceResponse>(false,
                        $"{ret.sub_code}{ret.sub_msg}");
                }
                return CreateResponse(true, ret);
            }
            catch (AggregateException exception)
            {
                Logger.Error($"[DyRegionService.AggregateException.GetDouYinAddressGetAreasByProvince]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse<DouYinAddressGetAreasByProvinceResponse>(false, $"系统错误:{exception.Message}");
            }
            catch (Exception exception)
            {
                Logger.Error($"[DyRegionService.GetDouYinAddressGetAreasByProvince]:{exception}");
                return CreateResponse<DouYinAddressGetAreasByProvinceResponse>(false, $"系统错误:{exception.Message}");

            }
        }
        /// <summary>
        /// Canned success reply with code 10000 and a province list; it is parsed afresh on each
        /// test-mode call, so every caller gets its own object.
        /// </summary>
        private static string Json =
            "{\"code\":10000,\"data\":[{\"province\":\"安徽省\",\"province_id\":34},{\"province\":\"澳门特别行政区\",\"province_id\":82},{\"province\":\"北京市\",\"province_id\":11},{\"province\":\"重庆市\",\"province_id\":50},{\"province\":\"福建省\",\"province_id\":35},{\"province\":\"广东省\",\"province_id\":44},{\"province\":\"甘肃省\",\"province_id\":62},{\"province\":\"广西壮族自治区\",\"province_id\":45},{\"province\":\"贵州省\",\"province_id\":52},{\"province\":\"河北省\",\"province_id\":13},{\"province\":\"湖北省\",\"province_id\":42},{\"province\":\"黑龙江省\",\"province_id\":23},{\"province\":\"海南省\",\"province_id\":46},{\"province\":\"河南省\",\"province_id\":41},{\"province\":\"湖南省\",\"province_id\":43},{\"province\":\"吉林省\",\"province_id\":22},{\"province\":\"江苏省\",\"province_id\":32},{\"province\":\"江西省\",\"province_id\":36},{\"province\":\"辽宁省\",\"province_id\":21},{\"province\":\"内蒙古自治区\",\"province_id\":15},{\"province\":\"宁夏回族自治区\",\"province_id\":64},{\"province\":\"青海省\",\"province_id\":63},{\"province\":\"四川省\",\"province_id\":51},{\"province\":\"山东省\",\"province_id\":37},{\"province\":\"上海市\",\"province_id\":31},{\"province\":\"陕西省\",\"province_id\":61},{\"province\":\"山西省\",\"province_id\":14},{\"province\":\"天津市\",\"province_id\":12},{\"province\":\"台湾省\",\"province_id\":71},{\"province\":\"香港特别行政区\",\"province_id\":81},{\"province\":\"新疆维吾尔自治区\",\"province_id\":65},{\"province\":\"西藏自治区\",\"province_id\":54},{\"province\":\"云南省\",\"province_id\":53},{\"province\":\"浙江省\",\"province_id\":33}],\"log_id\":\"202311170944251F85741B66EF4F0ADC63\",\"msg\":\"success\",\"sub_code\":\"\",\"sub_msg\":\"\"}";

    }
}
