/*
 * Serves region data through the injected IRegionRepository and also fetches the area list from
 * the Taobao API through a shared client. Each method wraps its call in try/catch, logs any
 * exception at debug level and returns a failure response carrying the exception message. Lists
 * come back as new ObservableCollection copies. Existence checks, updates and inserts turn the
 * repository's boolean into the success flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using log4net;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using ZENRIREN.DoMain.Model.HttpClientService;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class RegionService:BaseService
    {
        #region 仓储引用

        /// <summary>
        /// 地区仓储
        /// </summary>
        private readonly IRegionRepository _regionRepository;


        #endregion

        #region 初始
        public RegionService(IRegionRepository regionRepository)
        {
            _regionRepository = regionRepository;
        }

      
        #endregion

        /// <summary>
        /// 按级别获取地区数据
        /// </summary>
        /// <returns></returns>
        public Response<ObservableCollection<Region>> GetRegions(int level)
        {
            try
            {


                // The repository's sequence is copied into a new ObservableCollection, so adding
                // or removing items does not change the sequence the repository returned; a level
                // with no regions yields an empty collection with success true.
                ObservableCollection<Region> items = new ObservableCollection<Region>( _regionRepository.FindByLevel(level));

                return CreateResponse<ObservableCollection<Region>>(true, items);
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【GetRegions(int)】{0}", e);
                return CreateResponse<ObservableCollection<Region>>(false, e.Message);
            }

        }
        /// <summary>
        /// 判断地区是否存在
        /// </summary>
        /// <returns></returns>
        public Response ExistsRegion(long regionId)
        {
            try
            {
                bool isExist = _regionRepository.Exists(regionId);
                // The existence answer becomes the success flag, so false means either that the
                // region is absent or, when a message is attached, that the lookup threw.
                return CreateResponse(isExist);
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【ExistsRegion】{0}", e);
                return CreateResponse(false, e.Message);
            }

        }

        /// <summary>
        /// 更新地区
        /// </summary>
        /// <returns></returns>
        public Response UpdateRegion(Region region)
        {
            try
            {
                // Save's boolean becomes the success flag directly.
                return CreateResponse(_regionRepository.Save(region));
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【UpdateRegion】{0}", e);
                return CreateResponse(false, e.Message);
            }

        }

        /// <summary>
        /// 新增地区
        /// </summary>
        /// <returns></returns>
        public Response AddRegion(Region region)
        {
            try
            {
                // Same shape as UpdateRegion but calls Add on the repository.
                return CreateResponse(_regionRepository.Add(region));
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【AddRegion】{0}", e);
                return CreateResponse(false, e.Message);
            }

        }


        /// <summary>
        /// 获取全国地区数据
        /// </summary>
        /// <returns></returns>
        public Response<ObservableCollection<Region>> GetRegions()
        {
            try
            {


                // Loads every stored region, whatever its level.
                ObservableCollection<Region> items = new ObservableCollection<Region>( _regionRepository.FindAll());
                return CreateResponse<ObservableCollection<Region>>(true, items);
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【GetRegions()】{0}", e);
                return CreateResponse<ObservableCollection<Region>>(false, e.Message);
            }

        }

        /// <summary>
        /// 获取淘宝地区数据
        /// </summary>
        /// <returns></returns>
        public Response<List<Area>> GetTaobaoAreas()
        {
            try
            {
                // Fields lists which area attributes the API should return.
                var req = new AreasGetRequest
                {
                    Fields = "id,type,name,parent_id,zip"
                };
                // The null second argument means the call is made without a session.
                AreasGetResponse rsp = HttpClientService.TBApi.TaobaoClient.Execute(req, null);
                // API errors come back inside the response rather than as exceptions, so the sub
                // error code and message are formatted into the failure text as code: followed by
                // the code and msg: followed by the message.
                if (rsp.IsError)
                {
                    return CreateResponse<List<Area>>(false, string.Format("code:{0}  msg:{1}", rsp.SubErrCode, rsp.SubErrMsg));
                }

                // On success the API's Areas list is returned as the data, without conversion to
                // Region.
                return CreateResponse(true, rsp.Areas);
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【GetTaobaoAreas】{0}", e);
                return CreateResponse<List<Area>>(false, e.Message);
            }

        }


        #region Log

        /// <summary>
        /// A static logger named after RegionService through the type initializer's declaring type.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
