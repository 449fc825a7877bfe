/*
 * Combines a local goods and image store with product-list calls to several marketplaces (JD,
 * Taobao, Pinduoduo, Douyin, 1688), and reports every outcome as a Response object. Local
 * operations pass their arguments to the injected IGoodsRepository. They turn its bool or data
 * into a response, and log caught exceptions at Debug level. Remote operations build a platform
 * request and run it with the caller's session key or access token. Platform error codes become
 * failed responses with a readable message, logged at Error level. The static logger and the
 * repository field are the only state, and no method depends on another having been called first.
 */
using System;
using System.Globalization;
using System.Reflection;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using JdSdk.domain.ware;
using JdSdk.Request.ware;
using JdSdk.Response.ware;
using ZENRIREN.DoMain.Model.Utility;
using log4net;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using JdSdk.Request.Ware;
using JdSdk.Response.Ware;
using JdSdk.Domain.Ware;
using JdSdk.request.order;
using JdSdk.response.order;
using ZENRIREN.DoMain.Model.HttpClientService;
using Top.Api.Response;
using Top.Api.Request;
using ZENRIREN.Utility;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.douyin;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 商品操作类
    /// </summary>
    public class GoodsService : BaseService
    {
        /// <summary>
        /// One logger per declaring type, resolved through reflection, is shared by every
        /// GoodsService instance, so all log lines from this class appear under the same logger
        /// name.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The repository is held per instance, so each service uses the repository it was
        /// constructed with.
        /// </summary>
        private readonly IGoodsRepository _goodsRepository;
        /// <param name="goodsRepository"></param>
        public GoodsService(IGoodsRepository goodsRepository)
        {
            // Each GoodsService keeps its own repository; later instances do not affect earlier
            // ones.
            _goodsRepository = goodsRepository;
        }
        /// <summary>
        /// 根据条件获取商品数目
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public Response<int> GetGoodesCount(string filter)
        {
            // A repository exception becomes a failed Response<int> that carries only the
            // exception text, so callers must check the success flag before trusting the count.
            try
            {
                // The filter string goes to the repository unchanged; its syntax is whatever the
                // repository accepts.
                var data=  _goodsRepository.GetGoodesCount(filter);
                return CreateResponse(true, data);
            }
            catch (Exception ex)
            {
                // Repository failures in this class are logged at Debug, not Error. If the log
                // threshold is above Debug, these failures leave no log entry, though the message
                // still reaches the caller.
                Logger.DebugFormat("【GetGoodesCount】{0}", ex);
                return CreateResponse<int>(false, ex.Message);
            }
        }
        /// <summary>
        /// 根据条件获取商品
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public Response<ObservableCollection<Goods>> GetGoodes(string filter)
        {
            try
            {
                // The repository returns a plain List.
                List<Goods> list = _goodsRepository.GetGoodes(filter);
                // The list is wrapped in a new ObservableCollection so a bound view can observe
                // later adds and removes on the returned collection. A null list makes the
                // constructor throw, which ends in the catch below.
                return CreateResponse(true,new ObservableCollection<Goods>(list));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetGoodes】{0}",ex);
                return CreateResponse<ObservableCollection<Goods>>(false,ex.Message);
            }
        }

        /// <summary>
        ///  根据外部ID获取商品详情
        /// </summary>
        /// <param name="shopIdent">淘宝的numIid JD的wareid </param>
        /// <returns></returns>
        public Response<ObservableCollection<Goods>> GetGoodsByIdent(string shopIdent)
        {
            try
            {
                // The shopIdent overload of FindAll already returns an ObservableCollection, so it
                // is returned as is, without the copy GetGoodes makes.
                ObservableCollection<Goods> detail = _goodsRepository.FindAll(shopIdent);
                return CreateResponse(true, detail);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetGoodsByIdent】{0}", ex);
                return CreateResponse<ObservableCollection<Goods>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 根据外部系统编码获取商品详情
        /// </summary>
        /// <param name="itemCode">外部系统编码</param>
        /// <param name="shopIdent"></param>
        /// <returns></returns>
        public Response<Goods> GetGoodsByItemCode(string itemCode,string shopIdent)
        {
            try
            {
                // The lookup is keyed by the pair of item code and shop ident. A null result is
                // still wrapped with success true, so callers must test the data for null as well
                // as the flag.
                Goods detail = _goodsRepository.GetGoodsByItemCode(itemCode,shopIdent);
                return CreateResponse(true, detail);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetGoodsByItemCode】{0}", ex);
                return CreateResponse<Goods>(false, ex.Message);
            }
        }


        /// <summary>
        /// 根据id删除商品
        /// </summary>
        /// <param name="ids">id集合</param>
        /// <returns></returns>
        public Response RemoveGoods(string ids)
        {
            try
            {
                // The repository's bool becomes the success flag directly. A false result
                // therefore gives a failed response with no message of its own, whereas an
                // exception gives one with the exception text.
                bool flag = _goodsRepository.RemoveGoods(ids);
                return CreateResponse(flag);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveGoods】{0}", ex);
                return CreateResponse(false, ex.Message);
            }

        }


        /// <summary>
        /// 更新停用启用状态
        /// </summary>
        /// <param name="ids">店铺ID</param>
        /// <param name="isDelete"></param>
        /// <returns></returns>
        public Response UpdateIsDelete(string ids,bool isDelete)
        {
            try
            {
                // Same flow as RemoveGoods(string). The repository receives the same id string
                // plus the isDelete value to apply, rather than removing the goods.
                bool flag = _goodsRepository.UpdateIsDelete(ids, isDelete);
                return CreateResponse(flag);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateIsDelete】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 更新商品详情
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public Response UpdateGoods(Goods goods)
        {
            try
            {
                // Updates go through Save, while AddGoods uses Add. Which of the two suits a new
                // or existing item is decided by the repository.
                bool flag = _goodsRepository.Save(goods);
                return CreateResponse(flag);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateGoods】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// 增加一个商品
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public Response AddGoods(Goods goods)
        {
            try
            {
                // Returns the repository's bool as the success flag, with no message when it is
                // false.
                bool flag = _goodsRepository.Add(goods);
                return CreateResponse(flag);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddGoods】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 删除一个商品
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public Response RemoveGoods(Goods goods)
        {
            try
            {
                // Overload of RemoveGoods(string) that removes one goods entity instead of a list
                // of ids. The shared log tag makes the two overloads indistinguishable in the log.
                bool flag = _goodsRepository.Remove(goods);
                return CreateResponse(flag);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveGoods】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取所有商品
        /// </summary>
        /// <returns></returns>
        public Response<IEnumerable<Goods>> GetAllGoods()
        {
            try
            {
                // The parameterless FindAll returns every goods item. The overload taking a shop
                // ident is the one GetGoodsByIdent uses.
                var goods = _goodsRepository.FindAll();
                return CreateResponse(true, goods);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetAllGoods】{0}", ex);
                return CreateResponse<IEnumerable<Goods>>(false, ex.Message);
            }
        }
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        public Response Exists(string shopIdent, string itemCode)
        {
            try
            {
                // Existence is reported through the success flag itself, so a missing item looks
                // like a failed response. Callers read "exists" from the flag, not from any data.
                bool flag= _goodsRepository.Exists(shopIdent,itemCode);                
                return CreateResponse(flag);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【Exists】{0}", ex);
                return CreateResponse(false,ex.Message);
            }
        }
        /// <summary>
        /// 根据商品ID获取图片信息
        /// </summary>
        /// <param name="wareId"></param>
        /// <returns></returns>
        public Response<ObservableCollection<Image>> GetImages(long wareId)
        {
            try
            {
                // The returned images are copied into a new ObservableCollection for binding, the
                // same way GetGoodes copies its list.
                var images = _goodsRepository.GetImages(wareId);
                return CreateResponse(true, new ObservableCollection<Image>(images));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetImages】{0}", ex);
                return CreateResponse<ObservableCollection<Image>>(false,ex.Message);
            }
        }
        /// <summary>
        /// 根据imageId ,wareid 删除一个图片
        /// </summary>
        /// <param name="imageId"></param>
        /// <param name="wareId"></param>
        /// <returns></returns>
        public Response RemoveImage(long imageId, long wareId)
        {
            // This method has no try/catch, so a repository exception reaches the caller. Only the
            // bool outcome is turned into a response, with a delete-succeeded or delete-failed
            // message.
            var flag= _goodsRepository.RemoveImage(imageId, wareId);
            var msg = flag ? "删除成功" : "删除失败";
            return CreateResponse(flag,msg);
        }
        /// <summary>
        /// 根据imageId ,wareid 获取一个图片
        /// </summary>
        /// <param name="imageId"></param>
        /// <param name="wareId"></param>
        /// <returns></returns>
        public Response<Image> GetImage(long imageId, long wareId)
        {
            try
            {
                // Success is defined as "an image was found": a missing image gives a failed
                // response with null data rather than an exception.
                var image = _goodsRepository.GetImage(imageId, wareId);
                return CreateResponse(image!=null, image);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetImage】{0}", ex);
                return CreateResponse<Image>(false, ex.Message);
            }
        }
        /// <summary>
        /// 更新一个图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public Response UpdateImage(Image image)
        {
            try
            {
                var flag= _goodsRepository.UpdateImage(image);
                // The message text follows the flag, so a false update still returns a response
                // with the update-failed text.
                string msg=  flag ? "更新成功" : "更新失败";
                return CreateResponse(flag,msg);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateImage】{0}", ex);
                return CreateResponse(false,ex.Message);
            }
        }
        /// <summary>
        /// 增加图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public Response AddImage(Image image)
        {
            try
            {
                // The pair (ImageId, WareId) identifies an image. It is looked up first so that an
                // existing image is updated instead of added twice.
                Image temp = _goodsRepository.GetImage(image.ImageId, image.WareId);
                //不存在则添加 存在则更新
                bool flag = null==temp ? _goodsRepository.AddImage(image) : _goodsRepository.UpdateImage(image);
                // The message depends on both the branch and its result. For example, no existing
                // image plus a successful add gives the add-succeeded text, while an existing
                // image plus a failed update gives the update-failed text.
                string msg = null==temp ? flag ? "添加成功" : "添加失败" : flag?"更新成功":"更新失败";
                return CreateResponse(flag,msg);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddImage】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取单个JD商品的详细信息
        /// </summary>
        /// <param name="wareid">商品ID</param>
        /// <param name="accessToken">会话密钥</param>
        /// <param name="fields">返回的字段列表</param>
        /// <returns></returns>
        public Response<WareV2> GetJdWareById(long wareid, string accessToken, string fields = "outerId,itemNum,props,images,logo,shopId ")
        {
            try
            {
                // Unlike GetJdWare, this request takes the ware id as a long and its field list as
                // an array.
                var req = new WareReadFindWareByIdRequest();
                req.WareId = wareid;
                // The comma-separated field list is split into an array. For example,
                // "outerId,itemNum" becomes two elements, "outerId" and "itemNum".
                req.Field = fields.Split(',');
                // The request runs through the shared JD proxy client, using the server time from
                // TimeService rather than the local clock.
                var response = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                // A platform-level error is not an exception. The code checks IsError and turns
                // ErrCode and ErrMsg into a failed response, with only ErrMsg shown to the caller.
                if (!response.IsError)
                    return CreateResponse(true, response.Ware);
                else
                {
                    Logger.Error(string.Format("[GoodsService.WareGet]:{0},{1}", response.ErrCode, response.ErrMsg));
                    return CreateResponse<WareV2>(false, string.Format("获取JD单个商品的详细信息错误:{0}", response.ErrMsg));
                }
            }
            catch (Exception ex)
            {
               
                // Exceptions from the call, such as transport failures, are logged in full, and
                // the caller gets the message prefixed with a system-error label.
                Logger.Error(string.Format("[GoodsService.WareGet]:{0}", ex));
                return CreateResponse<WareV2>(false, string.Format("系统错误:{0}", ex.Message));
            }
            
        }
        /// <summary>
        /// 获取单个JD商品的详细信息
        /// </summary>
        /// <param name="wareid">商品ID</param>
        /// <param name="accessToken">会话密钥</param>
        /// <param name="fields">返回的字段列表</param>
        /// <returns></returns>
        public Response<JdSdk.Domain.Ware.Ware> GetJdWare(string wareid,string accessToken,string fields= "ware_id,title,skus,logo")
        {
            try
            {
                // This older ware request takes the ware id as a string and the fields as one
                // comma-separated string.
                var req = new WareGetRequest();//创建请求
                req.WareId = wareid;                
                req.Fields = fields;
                // Same proxy client and server-time argument as GetJdWareById. Only the request
                // type and the response payload differ.
                WareGetResponse response = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!response.IsError)
                    return CreateResponse(true, response.Ware);
                else
                {
                    Logger.Error(string.Format("[GoodsService.WareGet]:{0},{1}", response.ErrCode,response.ErrMsg));
                    return CreateResponse<JdSdk.Domain.Ware.Ware>(false, string.Format("获取JD单个商品的详细信息错误:{0}"
                        ,response.ErrMsg));
                }
            }
            catch (Exception ex)
            {
               
                Logger.Error(string.Format("[GoodsService.WareGet]:{0}", ex));
                return CreateResponse<JdSdk.Domain.Ware.Ware>(false, string.Format("系统错误:{0}", ex.Message));
            }
            
        }

        /// <summary>
        /// 获取Jd商品的Sku 查询Sku可获得Sku的属性信息、字符串属性值和图片信息， 默认只返回该Sku的商品信息，需要取Sku的销售属性等，可通过fields字段指定需要返回的字段。
        /// </summary>
        /// <param name="wareid">商品ID</param>
        /// <param name="skuId">skuID</param>
        /// <param name="accessToken">会话密钥</param>
        /// <param name="fields">返回的字段列表</param>
        /// <returns></returns>
        public Response<Page<SkuV2>> GetJdSku(string wareid,long skuId,string accessToken,string fields = "wareId,wareTitle,saleAttrs,logo")
        {
            try
            {
                var req = new SkuReadSearchSkuListRequest();
                req.WareId = wareid;
                // The long SKU id is formatted with the invariant culture so the text sent to JD
                // has no culture-specific digits or signs. For example, 123456 becomes "123456".
                req.SkuId = skuId.ToString(CultureInfo.InvariantCulture);
                req.Field = fields;
                // A successful call returns a page of SKUs rather than a single SKU, so callers
                // read the matching entries from the page.
                var response = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!response.IsError)
                    return CreateResponse(true, response.Page);
                else
                {
                    Logger.Error(string.Format("[GoodsService.GetJdWare]:{0},{1}", response.ErrCode,response.ErrMsg));
                    return CreateResponse<Page<SkuV2>>(false, string.Format("获取JD单个商品的详细信息错误:{0}",response.ErrMsg));
                }
            }
            catch (Exception ex)
            {
               
                Logger.Error(string.Format("[GoodsService.GetJdWare]:{0}", ex));
                return CreateResponse<Page<SkuV2>>(false,  string.Format("系统错误:{0}",ex.Message));
            }
        }

        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="pageNo">页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="accessToken">会话密钥</param>
        /// <param name="fields">返回的字段列表</param>
        /// <returns></returns>
        public Response<Page<WareV2>> GetJdWares(int pageNo, int pageSize, string accessToken, string fields = "logo,brandName,stockNum,images,offlineTime,wareStatusValue,created,costPrice,jdPrice,marketPrice,modified,shopId,stockNum,wareId,outerId")
        {
            try
            {
                // pageNo and pageSize are passed to the request as given, with no range check
                // here.
                var req = new WareReadSearchWare4ValidRequest();
                req.PageNo = pageNo;
                req.PageSize = pageSize;
                req.Field = fields;
                var response = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                // On success the whole page object is returned, so callers get the paging data
                // along with the wares.
                if (!response.IsError)
                    return CreateResponse(true, response.Page);
                else
                {
                    Logger.Error(string.Format("[GoodsService.GetJdWares]:{0},{1}", response.ErrCode, response.ErrMsg));
                    return CreateResponse<Page<WareV2>>(false, string.Format("获取JD单个商品的详细信息错误:{0}", response.ErrMsg));
                }
                
            }
            catch (Exception ex)
            {
               
                Logger.Error(string.Format("[GoodsService.GetJdWares]:{0}", ex));
                return CreateResponse<Page<WareV2>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }


        /// <summary>
        /// Returns the whole JD listing response, not just its wares, with page and page size
        /// passed as strings. On a platform error, the message comes from ZhErrMsg rather than
        /// ErrMsg.
        /// </summary>
        public Response<JdSdk.Response.Ware.WareListingGetResponse> GetJdListingWares(string sessionKey, string pageNo, string pageSize)
        {
            try
            {
                var req = new WareListingGetRequest();
                req.Page = pageNo;
                req.PageSize = pageSize;
                var response = JdBaseClient.JdProxyClient.Execute(req, sessionKey, TimeService.ServerTime);
                // The success response carries an empty message string along with the full
                // platform response.
                if (!response.IsError)
                    return CreateResponse(true, response, "");
                return CreateResponse<JdSdk.Response.Ware.WareListingGetResponse>(false, response.ZhErrMsg);
            }
            catch(Exception ex)
            {
                Logger.ErrorFormat("【GoodsService.GetJdListingWares】{0}", ex);
                return CreateResponse<JdSdk.Response.Ware.WareListingGetResponse>(false,ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of GetJdListingWares for the delisting request, with the same string paging,
        /// the same whole-response result and the same ZhErrMsg error text.
        /// </summary>
        public Response<JdSdk.Response.Ware.WareDelistingGetResponse> GetJdDelistingWares(string sessionKey, string pageNo, string pageSize)
        {
            try
            {
                var req = new WareDelistingGetRequest();
                req.Page = pageNo;
                req.PageSize = pageSize;
                var response = JdBaseClient.JdProxyClient.Execute(req, sessionKey, TimeService.ServerTime);
                // A non-error response is returned whole, so callers take the ware list and totals
                // from it directly.
                if (!response.IsError)
                    return CreateResponse(true, response, "");
                return CreateResponse<JdSdk.Response.Ware.WareDelistingGetResponse>(false, response.ZhErrMsg);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【GoodsService.GetJdDelistingWares】{0}", ex);
                return CreateResponse<JdSdk.Response.Ware.WareDelistingGetResponse>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取库中淘宝在架商品列表
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public Response<ItemsOnsaleGetResponse> GetTaobaoOnsaleItems(BaseShop baseShop,long pageNo, long pageSize)
        {
            try
            {
                // A null shop is rejected up front with a message, since both the session key and
                // the user nick below come from it.
                if (baseShop == null) return CreateResponse<ItemsOnsaleGetResponse>(false, "下载店铺不能是空的");
                //请求日志统计参数
                TopUseLogParams topLogParams = new TopUseLogParams() { UserID = baseShop.SubTaobaoUserNick, UserIP = ZENRIREN.DoMain.Model.HttpClientService.AppStatusService.PublicNetworkIP, Ati = ZENRIREN.Utility.UserIdHelper.Ati };
                ItemsOnsaleGetRequest request = new ItemsOnsaleGetRequest();
                request.PageNo = pageNo;
                request.PageSize = pageSize;
                // The field list fixes which item attributes the returned items carry. Code
                // reading items from this response can rely only on these fields.
                request.Fields = "approve_status,num_iid,title,nick,type,cid,pic_url,num,props,valid_thru,list_time,price,has_discount,has_invoice,has_warranty,has_showcase,modified,delist_time,postage_id,seller_cids,outer_id";
                // Results are sorted by listing time, newest first, so page 1 holds the most
                // recently listed items.
                request.OrderBy = "list_time:desc";
                ItemsOnsaleGetResponse response = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey,topLogParams);
                // Platform errors are reported with SubErrCode and SubErrMsg rather than the
                // top-level error fields.
                if(response.IsError)
                    return CreateResponse<ItemsOnsaleGetResponse>(false,string.Format("下载淘宝商品发现错误:{0}  {1}",response.SubErrCode,response.SubErrMsg));
                return CreateResponse(true, response);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【GoodsService.ItemsOnsaleGet】{0}",ex);
                return CreateResponse<ItemsOnsaleGetResponse>(false,ex.Message);
            }
        }

        /// <summary>
        /// 获取淘宝商品对应的编码,更新jd对应编码
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="numIid"></param>
        /// <returns></returns>
        public Response<ItemSellerGetResponse> GetTaobaoItemSeller(BaseShop baseShop,string numIid)
        {
            try
            {
                if (baseShop == null) return CreateResponse<ItemSellerGetResponse>(false, "下载店铺不能是空的");
                //请求日志统计参数
                TopUseLogParams topLogParams = new TopUseLogParams() { UserID = baseShop.SubTaobaoUserNick, UserIP = ZENRIREN.DoMain.Model.HttpClientService.AppStatusService.PublicNetworkIP, Ati = ZENRIREN.Utility.UserIdHelper.Ati };
                ItemSellerGetRequest request = new ItemSellerGetRequest();
                // numIid is parsed as a long. A non-numeric or out-of-range value throws, which
                // the catch below turns into a failed response with the parse message.
                request.NumIid = long.Parse(numIid);
                request.Fields = "num_iid,outer_id,is_virtual";
                ItemSellerGetResponse response = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, topLogParams);
                // Success returns the whole response. On error, the message combines the sub-error
                // code and text.
                return response.IsError ? CreateResponse<ItemSellerGetResponse>(false, string.Format("获取赠品商家编码错误:{0}  {1}", response.SubErrCode, response.SubErrMsg)) : CreateResponse(true, response);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【GoodsService.GetTaobaoItemSeller】{0}", ex);
                return CreateResponse<ItemSellerGetResponse>(false, ex.Message);
            }
        }
        
        /// <summary>
        /// 获取拼多多商品
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="pageNo"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public Response<PddResult> GetPddGoods(BaseShop baseShop, int pageNo, int size)
        {
            try
            {
                // The request parameters are built as text, with numbers formatted in the
                // invariant culture. is_onsale is fixed to "1", so only the items it selects are
                // requested. A null baseShop fails here and ends in the general catch.
                var dic = new Dictionary<string, string>()
                {
                    {"access_token",baseShop.SessionKey},
                    {"is_onsale","1" },
                    {"page",pageNo.ToString(CultureInfo.InvariantCulture)},
                    {"page_size",size.ToString(CultureInfo.InvariantCulture)}
                };
                //v2接口
                var result = ApiClientHttp.PostPddString("get_good_list_v2", dic, new Dictionary<string, string>());
                // A failed HTTP-level result is reported with its code and message, and nothing is
                // deserialized.
                if (!result.Result)
                    return CreateResponse<PddResult>(false, string.Format("code:{0} msg:{1}", result.Code, result.Msg));
                // The returned text is decoded with ConfusionHelper into PddResult.
                var data = ConfusionHelper.Deserialize<PddResult>(result.Data);
                // A null decode result is reported as a no-goods-found failure rather than as an
                // empty success.
                return data == null ? CreateResponse<PddResult>(false, "未找到商品") : CreateResponse(true, data);
            }
            catch (AggregateException aex)
            {
                // AggregateException is caught before the general handler; the catch clause for
                // the more specific type must come first to compile. Both handlers return the same
                // kind of failure and differ only in their log tag.
                Logger.ErrorFormat("【GoodsService.GetPddGoods.aex】{0}",aex);
                return CreateResponse<PddResult>(false,aex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【GoodsService.GetPddGoods】{0}", ex);
                return CreateResponse<PddResult>(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取抖音商品
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="pageNo"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public Response<DouyinProductListResponse> GetDyGoods(BaseShop baseShop, int pageNo, int size)
        {
            try
            {
                // The shop's session key is sent as the Douyin access token, together with the
                // page number and page size.
                DouyinProductListRequest request = new DouyinProductListRequest()
                {
                    AccessToken = baseShop.SessionKey,
                    Page = pageNo,
                    Size = size
                };
                var result =
                    DouYinHttpClient.DoExecute<DouyinProductListResponse>(
                        request);
                // Only code 10000 counts as success. Any other code becomes a failure whose
                // message is sub_code and sub_msg joined with no separator; for example "a" and
                // "b" give "ab".
                if (result.code != 10000)
                    return CreateResponse<DouyinProductListResponse>(false,
                        string.Format("{0}{1}", result.sub_code, result.sub_msg));
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                // The exception is logged through the GetErrorMsg extension, while the caller gets
                // the plain exception message behind a system-error label.
                Logger.Error(string.Format("[GoodsService.GetDyGoods]:{0}", ex.GetErrorMsg()));
                return CreateResponse<DouyinProductListResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Fetches a page of 1688 products through the application's own HTTP API rather than a
        /// platform SDK. Both the current account token and the shop's session key are sent.
        /// </summary>
        public Response<A1688ProductResponse> GetA1688Goods(BaseShop baseShop, int pageNo, int size)
        {
            try
            {
                // The account token comes from AppStatusService.Account, so it must be set before
                // this call; the shop supplies only the access token.
                var dic = new Dictionary<string, string>()
                {
                    {"token",AppStatusService.Account.Token},
                    {"access_token",baseShop.SessionKey},
                    {"page",pageNo.ToString()},
                    {"page_size",size.ToString()}
                };
                // The path selects the 1688 product list. GetA1688C2MGoods posts the same
                // parameters to a different path.
                var result = ApiClientHttp.PostString("ali1688/get_product_list", dic);
                if (!result.Result)
                    return CreateResponse<A1688ProductResponse>(false,result.Msg);
                // UnConfusion decodes the returned text into the product response. A null result
                // is reported as a no-data failure on the next line.
                var date = result.Data.UnConfusion<A1688ProductResponse>();
                return date == null ? CreateResponse<A1688ProductResponse>(false, "未查到商品数据") : CreateResponse(true, date);
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetA1688Goods]:{0}", aex.GetErrorMsg()));
                return CreateResponse<A1688ProductResponse>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetA1688Goods]:{0}", ex));
                return CreateResponse<A1688ProductResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Same flow as GetA1688Goods, including the token, parameters, decoding and error
        /// handling, but it posts to the c2m product-list path.
        /// </summary>
        public Response<A1688ProductResponse> GetA1688C2MGoods(BaseShop baseShop, int pageNo, int size)
        {
            try
            {
                var dic = new Dictionary<string, string>()
                {
                    {"token",AppStatusService.Account.Token},
                    {"access_token",baseShop.SessionKey},
                    {"page",pageNo.ToString()},
                    {"page_size",size.ToString()}
                };
                // The path is the only difference from GetA1688Goods, and the response is decoded
                // into the same A1688ProductResponse type.
                var result = ApiClientHttp.PostString("ali1688c2m/get_product_list", dic);
                if (!result.Result)
                    return CreateResponse<A1688ProductResponse>(false, result.Msg);
                var date = result.Data.UnConfusion<A1688ProductResponse>();
                return date == null ? CreateResponse<A1688ProductResponse>(false, "未查到商品数据") : CreateResponse(true, date);
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetA1688C2MGoods]:{0}", aex.GetErrorMsg()));
                return CreateResponse<A1688ProductResponse>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetA1688C2MGoods]:{0}", ex));
                return CreateResponse<A1688ProductResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

    }

}
