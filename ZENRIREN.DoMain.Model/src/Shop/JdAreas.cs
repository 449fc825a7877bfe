/*
 * Models one entry of a JD region hierarchy and serves region data from two sources. One is a
 * local repository, reached through add, update, exists and lookup wrappers; the other is JD's
 * remote area API, called through JdBaseClient.JdProxyClient. The local wrappers log any exception
 * at debug level and turn it into a failed Response carrying the exception message. The remote
 * methods return a failed Response when the call reports an error or returns no list, but return
 * null if an exception is thrown, so callers must check for null before reading the result.
 */
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using ZENRIREN.DoMain.Infrastructure.Response;
using JdSdk.Response.Address;
using JdSdk.Request.Address;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Entries link upward through ParentId, so the hierarchy is rebuilt by matching each ParentId
    /// to another entry's AreaId.
    /// </summary>
    public class JdAreas : IEquatable<JdAreas>
    {
        /// <summary>
        /// 地区Id
        /// </summary>
        public int AreaId { get; set; }
        /// <summary>
        /// 地区状态{状态：0非法地址，1有效地址，-1京东无此地址}
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 地区级别{级别共四级，大区一级，省市二级，区县三级，街道四级}
        /// </summary>
        public int Level{ get; set; }
        /// <summary>
        /// 上级区域ID
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// Lists bound to areas show the name through this; a null AreaName yields null.
        /// </summary>
        public override string ToString()
        {
            return AreaName;
        }

        /// <summary>
        /// Only AreaId is compared; name, level, status and parent are ignored.
        /// </summary>
        public bool Equals(JdAreas other)
        {
            return other != null && this.AreaId == other.AreaId;
        }
    }

    public class JdAreasService : BaseService
    {
        /// <summary>
        /// Supplied once through the constructor and never replaced.
        /// </summary>
        private readonly IJdAreasRepository _jdAreasRepository;

        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public JdAreasService(IJdAreasRepository jdAreasRepository)
        {
            this._jdAreasRepository = jdAreasRepository;
        }

        /// <summary>
        /// 新增地区
        /// </summary>
        /// <param name="jdAreas">地区</param>
        /// <returns></returns>
        public Response AddAreas(JdAreas jdAreas)
        {
            try
            {
                // The repository's boolean becomes the success flag, with an empty message.
                return CreateResponse(_jdAreasRepository.Add(jdAreas), "");
            }
            catch (Exception e)
            {
                Logger.DebugFormat("AddAreas:{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// 更新地区
        /// </summary>
        /// <param name="jdAreas">地区</param>
        /// <returns></returns>
        public Response UpdateAreas(JdAreas jdAreas)
        {
            try
            {
                // Updates go through the repository's Save rather than a separate update call.
                return CreateResponse(_jdAreasRepository.Save(jdAreas), "");
            }
            catch (Exception e)
            {
                Logger.DebugFormat("UpdateAreas:{0}", e);
                return CreateResponse(false,e.Message);
            }
        }

        /// <summary>
        /// 是否已存在区域
        /// </summary>
        /// <param name="areaId">区域Id</param>
        /// <returns></returns>
        public Response ExistsAreas(int areaId)
        {
            try
            {
                // Here the success flag carries the existence answer itself, so false covers both
                // "not found" and an exception; only the exception case carries the exception's
                // message.
                return CreateResponse(_jdAreasRepository.Exists(areaId), "");
            }
            catch (Exception e)
            {
                Logger.DebugFormat("ExistsAreas:{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// 获取本地京东地址库
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public Response<ObservableCollection<JdAreas>> GetJdAreas(int level)
        {
            try
            {
                // The ObservableCollection constructor copies the repository's items, so later
                // changes to the returned collection do not reach the repository's sequence.
                return this.CreateResponse(true, new ObservableCollection<JdAreas>(_jdAreasRepository.FindByLevel(level)), "");
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【GetJdAreas(int)】{0}", e);
                return this.CreateResponse<ObservableCollection<JdAreas>>(false, e.Message);
            }
        }

        /// <summary>
        /// 获取本地所有京东地址库
        /// </summary>
        /// <returns></returns>
        public Response<ObservableCollection<JdAreas>> GetJdAreas()
        {
            try
            {
                return this.CreateResponse(true, new ObservableCollection<JdAreas>(_jdAreasRepository.FindAll()), "");
            }
            catch (Exception e)
            {
                Logger.DebugFormat("【GetJdAreas()】{0}", e);
                return this.CreateResponse<ObservableCollection<JdAreas>>(false, e.Message);
            }
        }

        /// <summary>
        /// 获取京东系统全国各省地址
        /// </summary>
        /// <returns></returns>
        public Response<List<Area>> GetJdProvinceAreas(string accessToken)
        {
            try
            {
                AreaProvinceGetRequest postdata = new AreaProvinceGetRequest();
                // The request is sent with the caller's token and TimeService.ServerTime. Success
                // needs both no error flag and a non-null ProvinceAreas, so an empty but non-null
                // list still counts as success.
                AreaProvinceGetResponse result = JdBaseClient.JdProxyClient.Execute<AreaProvinceGetResponse>(postdata, accessToken, TimeService.ServerTime);
                if (!result.IsError && result.ProvinceAreas != null)
                {
                    return this.CreateResponse<List<Area>>(true, result.ProvinceAreas, "");
                }
                else
                {
                    Logger.Error(string.Format("[JdAreasService.GetJdProvinceAreas]:{0},{1}", result.ErrCode, result.ErrMsg));
                    return this.CreateResponse<List<Area>>(false, string.Format("获取京东系统省份地址库失败，地址库为空或:{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[JdAreasService.GetJdProvinceAreas]:{0}", ex);
                // An exception gives null, not a failed Response.
                return null;
            }
        }

        /// <summary>
        /// 获取京东系统所有省市地址
        /// </summary>
        /// <param name="parentId">省Id</param>
        /// <returns></returns>
        public Response<List<Area>> GetJdCityAreas(long parentId, string accessToken)
        {
            try
            {
                AreaCityGetRequest postdata = new AreaCityGetRequest();
                // ParentId chooses which province's cities come back, so the province list has to
                // be fetched first to get the ids.
                postdata.ParentId = parentId;
                AreaCityGetResponse result = JdBaseClient.JdProxyClient.Execute<AreaCityGetResponse>(postdata, accessToken, TimeService.ServerTime);
                if (!result.IsError && result.cityAreas != null)
                {
                    return this.CreateResponse<List<Area>>(true, result.cityAreas, "");
                }
                else
                {
                    Logger.ErrorFormat("[ShopService.GetJdCityAreas]:{0},{1}", result.ErrCode, result.ErrMsg);
                    return this.CreateResponse<List<Area>>(false, string.Format("获取京东系统城市地址库失败，地址库为空或:{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.GetJdCityAreas]:{0}", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取京东系统所有县市地址
        /// </summary>
        /// <returns></returns>
        public Response<List<Area>> GetJdCountyAreas(long parentId, string accessToken)
        {
            try
            {
                AreaCountyGetRequest postdata = new AreaCountyGetRequest();
                // ParentId limits the result to the counties under that parent region.
                postdata.ParentId = parentId;
                AreaCountyGetResponse result = JdBaseClient.JdProxyClient.Execute<AreaCountyGetResponse>(postdata, accessToken, TimeService.ServerTime);
                if (!result.IsError && result.CountyAreas != null)
                {
                    return this.CreateResponse<List<Area>>(true, result.CountyAreas, "");
                }
                else
                {
                    Logger.ErrorFormat("[ShopService.GetJdCountyAreas]:{0},{1}", result.ErrCode, result.ErrMsg);
                    return this.CreateResponse<List<Area>>(false, string.Format("获取京东系统区县级地址库失败，地址库为空或:{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.GetJdCountyAreas]:{0}", ex);
                // As with the other remote calls, an exception gives null rather than a failed
                // Response.
                return null;
            }
        }
    }
}
