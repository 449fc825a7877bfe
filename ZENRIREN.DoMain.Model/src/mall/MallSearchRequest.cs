/*
 * Defines two mall order queries and the JSON shapes their responses map onto: one fetches an
 * order by number, the other fetches a page of orders filtered by status and update time. Each
 * request gives its path through ApiName and its body through GetParam, which nests the query
 * fields in a parameter object beside saasId. Both responses extend the MallResponse envelope. The
 * detail response holds one order in data; the list response holds a page of orders with paging
 * counts. Property names are used as JSON keys unchanged, so their casing mirrors the service.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.mall
{
    public class MallBusinessSearchOrderDetailResponse : MallResponse
    {
        /// <summary>
        /// Here data holds a single order, whereas BusinessSearchOrderListResponse's data holds a
        /// page of them.
        /// </summary>
        public YunMallData data { get; set; }
    }


    public class YunMallData
    {
        public Orderinfo orderInfo { get; set; }
        public Userinfo userInfo { get; set; }
        /// <summary>
        /// In this class goods, logistics and payments are arrays. In the list response's Order,
        /// goods and payments are Lists and logistics is a plain object, so code moving data
        /// between the two shapes must convert.
        /// </summary>
        public Goodsinfo[] goodsInfos { get; set; }
        public Addressinfo addressInfo { get; set; }
        /// <summary>
        /// Fields typed object receive whatever JSON the service sends as untyped tokens, so
        /// readers must inspect them at runtime.
        /// </summary>
        public object invoiceInfo { get; set; }
        public Logisticsinfo[] logisticsInfos { get; set; }
        public Paymentinfo[] paymentInfos { get; set; }
        public object discountInfoVOs { get; set; }
    }

    public class Logisticsinfo
    {
        public string deliverType { get; set; }
        public int logisticsChannel { get; set; }
        public string logisticsNo { get; set; }
        public string logisticsCompanyCode { get; set; }
        public string logisticsCompanyName { get; set; }
        public string orderNo { get; set; }
        public string remark { get; set; }
        public List<Deliveryorderitemlist> deliveryOrderItemList { get; set; }
    }

    public class Deliveryorderitemlist
    {
        /// <summary>
        /// Here skuId, skuQuantity and itemId are strings, while the delivery request's item list
        /// sends them as longs, so values read from a detail response must be parsed before reuse
        /// in a delivery call.
        /// </summary>
        public string skuId { get; set; }
        public string skuQuantity { get; set; }
        public string itemId { get; set; }
    }

    public class MallBusinessSearchOrderDetailRequest : IMallRequest
    {
        public string ApiName
        {
            get { return "/tradeapi/v2/businessOrderOpenApi/getOrderDetail"; }
        }

        public string AccessToken { get; set; }
        public string OrderNo { get; set; }
        public string SaasId { get; set; }

        public string GetParam()
        {

            // The anonymous member orderNo becomes the JSON key, giving a body of the form
            // {"parameter":{"orderNo":…},"saasId":…}; AccessToken is not written into it.
            return
                JsonConvert.SerializeObject(new Dictionary<string, object>() { { "parameter", new {orderNo=OrderNo}}, { "saasId", SaasId } });
        }
    }

    public class BusinessSearchOrderListResponse : MallResponse
    {
        public Data data { get; set; }
    }

    public class Data
    {
        /// <summary>
        /// pageNum and pageSize describe the returned page, and with totalCount a caller can work
        /// out the page count: 45 orders at 20 per page gives 3 pages.
        /// </summary>
        public int pageNum { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<Order> orders { get; set; }
    }

    public class Order
    {
        public Orderinfo orderInfo { get; set; }
        public Userinfo userInfo { get; set; }
        public List<Goodsinfo> goodsInfos { get; set; }
        public Addressinfo addressInfo { get; set; }
        public object invoiceInfo { get; set; }
        /// <summary>
        /// logisticsInfos is typed object here, so it is not bound to Logisticsinfo and readers get
        /// raw JSON tokens.
        /// </summary>
        public object logisticsInfos { get; set; }
        public List<Paymentinfo> paymentInfos { get; set; }
        public object discountInfoVOs { get; set; }
    }

    public class Orderinfo
    {
        public string saasId { get; set; }
        public string rootSaasId { get; set; }
        public object storeId { get; set; }
        public string orderNo { get; set; }
        public string orderType { get; set; }
        public string storeName { get; set; }
        public object channelSource { get; set; }
        public string orderStatus { get; set; }
        public string orderStatusName { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// Amounts arrive as strings, so they must be parsed before any arithmetic, and the
        /// service's text form is kept exactly.
        /// </summary>
        public string goodsAmount { get; set; }
        public string freightFee { get; set; }
        public string totalAmount { get; set; }
        public string payAmount { get; set; }
        public string discountAmount { get; set; }
        public string createTime { get; set; }
        public string payTime { get; set; }
        public string updateTime { get; set; }
        public string cancelTime { get; set; }
        /// <summary>
        /// cancelType is nullable, so a JSON null reads as null instead of making Json.NET throw,
        /// as it would for a plain int.
        /// </summary>
        public int? cancelType { get; set; }
        public string cancelReason { get; set; }
        public string payMethod { get; set; }
        public string totalPoint { get; set; }
        public string finishTime { get; set; }
        public string orderDeliverySendTime { get; set; }
        /// <summary>
        /// extMap is bound to Extmap, so any keys not declared there are dropped when reading.
        /// </summary>
        public Extmap extMap { get; set; }
        public string fuFillWay { get; set; }
        public object orderChangeAmount { get; set; }
        public bool hasVoucher { get; set; }
        public string paymentStatus { get; set; }
    }

    public class Extmap
    {
        /// <summary>
        /// The names copy the JSON keys in their mixed casing. Json.NET falls back to a
        /// case-insensitive match, but storeName and STORE_NAME still bind separately because of
        /// the underscore.
        /// </summary>
        public string TRADE_CORE_ORIGIN_PAY_AMOUNT { get; set; }
        public string DISTRIBUTE_GMV_RATE { get; set; }
        public string DISTRIBUTE_SERVICE_RATE { get; set; }
        public string OrderType { get; set; }
        public string CouponUse { get; set; }
        public string TRADE_CORE_ORIGIN_SHIPPING_FEE { get; set; }
        public string STORE_NAME { get; set; }
        public string USER_OPEN_ID { get; set; }
        public string TRADE_DEPOSIT_FLOW_ID { get; set; }
        public string storeName { get; set; }
        public string buyerHeadUrl { get; set; }
        public string storeType { get; set; }
        public string YM_MP_SCENE { get; set; }
        public string STORE_ORG_TYPE { get; set; }
        public string BIZ_CATEGORY { get; set; }
        public string PARENT_SAAS_ID { get; set; }
        public string TRADE_CORE_CREATE_REQUEST_ID { get; set; }
        public string YM_FLAG_VERSION { get; set; }
        public string MEMBER_EQUITY_META_LEVEL_ID { get; set; }
        public string ORDER_SOURCE { get; set; }
        public string ORG_CODE { get; set; }
        public string PayMethod { get; set; }
    }

    public class Userinfo
    {
        public string userName { get; set; }
        public string phone { get; set; }
        public string uid { get; set; }
        public string memberCode { get; set; }
    }

    public class Addressinfo
    {
        public object receiverProvinceCode { get; set; }
        public string receiverProvince { get; set; }
        public object receiverCityCode { get; set; }
        public string receiverCity { get; set; }
        public object receiverCountyCode { get; set; }
        public string receiverCounty { get; set; }
        public object receiverArea { get; set; }
        public string receiverAddress { get; set; }
        public string receiverFullAddress { get; set; }
        public string receiverPhone { get; set; }
        public string receiverName { get; set; }
    }

    public class Goodsinfo
    {
        public string skuId { get; set; }
        public string spuId { get; set; }
        public int goodsType { get; set; }
        public string goodsTypeName { get; set; }
        public string goodsName { get; set; }
        public string goodsPictureUrl { get; set; }
        public object specifications { get; set; }
        public int buyQuantity { get; set; }
        public string actualPrice { get; set; }
        public string originPrice { get; set; }
        public string itemDiscountAmount { get; set; }
        public object externalSkuId { get; set; }
        public string costPrice { get; set; }
        public string itemId { get; set; }
        public int productType { get; set; }
        public string point { get; set; }
        /// <summary>
        /// payAmount is an int while the other amounts in this class are strings, so code combining
        /// them must convert one side.
        /// </summary>
        public int payAmount { get; set; }
        public object itemChangeAmount { get; set; }
        public object leaveMsgList { get; set; }
        public object externalSkuBarCode { get; set; }
        public string sharerOuterId { get; set; }
    }

    public class Paymentinfo
    {
        public string traceNo { get; set; }
        public object period { get; set; }
        public string payTime { get; set; }
        public string amount { get; set; }
        public string payWay { get; set; }
    }

    public class MallBusinessSearchOrderListRequest : IMallRequest
    {
        public string ApiName
        {
            get { return "/tradeapi/v2/businessOrderOpenApi/businessSearchOrderList"; }
        }

        public string AccessToken { get; set; }
        public object BackFieldSet { get; set; }
        public int PageNum { get; set; }

        /// <summary>
        /// 允许的状态如下：
        /// WAIT_PAY=等待付款
        /// WAIT_DELIVERY=等待发货
        /// WAIT_SIGN=等待签收
        /// SUCC=签收成功
        /// NO_SUCC=拒签
        /// END=结束
        /// </summary>
        public string Status { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// The time bounds are strings sent as given, so the caller chooses their format.
        /// </summary>
        public string OrderUpdateTimeFrom { get; set; }
        public string OrderUpdateTimeTo { get; set; }
        public string SaasId { get; set; }

        public string GetParam()
        {

            // The anonymous object keeps the C# names, so the keys go out in Pascal case (PageNum,
            // PageSize, OrderUpdateTimeFrom, OrderUpdateTimeTo, Status), and unset strings are
            // written as null. AccessToken is not part of the body.
            return
                JsonConvert.SerializeObject(new Dictionary<string, object>() { { "parameter", new { PageNum, PageSize, OrderUpdateTimeFrom, OrderUpdateTimeTo, Status } }, { "saasId", SaasId } });
        }
    }

    /// <summary>
    /// Shared envelope for the mall responses in these files: success flag, code, messages and
    /// trace and request IDs. Being abstract, it is only ever filled through a subclass, which adds
    /// its own typed data.
    /// </summary>
    public abstract class MallResponse
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string errorMsg { get; set; }
        public string traceId { get; set; }
        public string requestId { get; set; }
        /// <summary>
        /// rt is an int, so a JSON null here would make Json.NET throw.
        /// </summary>
        public int rt { get; set; }
        public object clientIp { get; set; }
        public bool success { get; set; }
    }
}
