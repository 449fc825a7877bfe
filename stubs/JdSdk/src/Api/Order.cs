// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using JdSdk.domain.order;
using JdSdk.Domain.Order;
using JdSdk.response.order;

namespace JdSdk.request.order
{
    public class JdPopOrderSearchRequest : JdRequest<JdPopOrderSearchResponse>
    {
        public JdPopOrderSearchRequest() : base("jingdong.pop.order.search") { }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string OrderState { get; set; }

        public string OptionalFields { get; set; }

        public string Page { get; set; }

        public string PageSize { get; set; }

        public string DateType { get; set; }
    }

    public class JdPopOrderGetRequest : JdRequest<JdPopOrderGetResponse>
    {
        public JdPopOrderGetRequest() : base("jingdong.pop.order.get") { }

        public string OrderId { get; set; }

        public string OptionalFields { get; set; }
    }

    public class PopOrderPrintDataGetRequest : JdRequest<PopOrderPrintDataGetResponse>
    {
        public PopOrderPrintDataGetRequest() : base("jingdong.pop.order.printData.get") { }

        public string OrderId { get; set; }
    }

    public class PopOrderShipmentRequest : JdRequest<PopOrderShipmentResponse>
    {
        public PopOrderShipmentRequest() : base("jingdong.pop.order.shipment") { }

        public string OrderId { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }
    }

    public class PopOrderModifyVenderRemarkRequest : JdRequest<PopOrderModifyVenderRemarkResponse>
    {
        public PopOrderModifyVenderRemarkRequest() : base("jingdong.pop.order.modifyVenderRemark") { }

        public string OrderId { get; set; }

        public string Remark { get; set; }

        public int Flag { get; set; }

        public long VenderId { get; set; }

        public int Param { get; set; }
    }

    public class PopOrderModifyOrderAddrRequest : JdRequest<PopOrderModifyOrderAddrResponse>
    {
        public PopOrderModifyOrderAddrRequest() : base("jingdong.pop.order.modifyOrderAddr") { }

        public string OrderId { get; set; }

        public string CustomerName { get; set; }

        public string CustomerPhone { get; set; }

        public string ProvinceId { get; set; }

        public string CityId { get; set; }

        public string CountyId { get; set; }

        public string TownId { get; set; }

        public string DetailAddr { get; set; }
    }

    public class PopOrderGetmobilelistRequest : JdRequest<PopOrderGetmobilelistResponse>
    {
        public PopOrderGetmobilelistRequest() : base("jingdong.pop.order.getmobilelist") { }

        public string AppName { get; set; }

        public List<long> OrderId { get; set; }
    }

    public class JingdongOrderOaidDecryptRequest : JdRequest<JingdongOrderOaidDecryptResponse>
    {
        public JingdongOrderOaidDecryptRequest() : base("jingdong.jos.order.oaid.decrypt") { }

        public Getreceiverinfolistreqvo Getreceiverinfolistreqvo { get; set; }
    }

    public class Getreceiverinfolistreqvo
    {
        public string scenesType { get; set; }

        public string orderType { get; set; }

        public string appName { get; set; }

        public List<Orderinfo> orderInfos { get; set; }
    }

    public class Orderinfo
    {
        public string orderId { get; set; }

        public string oaid { get; set; }
    }
}

namespace JdSdk.response.order
{
    public class JdPopOrderSearchResponse : JdResponse
    {
        public OrderListResult OrderListResult { get; set; }
    }

    public class JdPopOrderGetResponse : JdResponse
    {
        public OrderDetailInfo OrderResult { get; set; }
    }

    public class PopOrderPrintDataGetResponse : JdResponse
    {
        public OrderPrintDataResult GetOrderPrintDataResult { get; set; }
    }

    public class PopOrderShipmentResponse : JdResponse
    {
        public SopJosShipmentResult SopJosShipmentResult { get; set; }
    }

    public class PopOrderModifyVenderRemarkResponse : JdResponse
    {
    }

    public class PopOrderModifyOrderAddrResponse : JdResponse
    {
        public bool Success { get; set; }
    }

    public class PopOrderGetmobilelistResponse : JdResponse
    {
        public GetmobilelistResponce jingdong_pop_order_getmobilelist_responce { get; set; }

        public class GetmobilelistResponce
        {
            public GetmobilelistResult result { get; set; }
        }

        public class GetmobilelistResult
        {
            public int code { get; set; }

            public string message { get; set; }

            public Dictionary<string, value> data { get; set; }
        }
    }

    /// <summary>The consignee phones of one order as getmobilelist returns them, in plain text.</summary>
    public class value
    {
        public string orderId { get; set; }

        public string consMobilePhone { get; set; }

        public string customerPhone { get; set; }
    }

    public class JingdongOrderOaidDecryptResponse : JdResponse
    {
        public OaidDecryptResponce jingdong_jos_order_oaid_decrypt_responce { get; set; }

        public class OaidDecryptResponce
        {
            public OaidDecryptReturnType returnType { get; set; }
        }

        public class OaidDecryptReturnType
        {
            public int code { get; set; }

            public string message { get; set; }

            public List<Datum> data { get; set; }
        }
    }

    /// <summary>One decrypted receiver; its fields still carry TDE cipher text.</summary>
    public class Datum
    {
        public string orderId { get; set; }

        public string customerName { get; set; }

        public string consMobilePhone { get; set; }

        public string address { get; set; }
    }
}

namespace JdSdk.domain.order
{
    public class OrderListResult
    {
        public List<JdPopOrderSearchInfo> OrderInfoList { get; set; }

        /// <summary>How many orders match the query, over all pages.</summary>
        public int OrderTotal { get; set; }

        public ApiResult ApiResult { get; set; }
    }

    public class OrderDetailInfo
    {
        public JdPopOrderSearchInfo OrderSearchInfo { get; set; }

        public ApiResult ApiResult { get; set; }
    }

    /// <summary>The outcome of a call as the order APIs report it beside their data.</summary>
    public class ApiResult
    {
        public bool Success { get; set; }

        public string ChineseErrCode { get; set; }

        public string EnglishErrCode { get; set; }

        public int NumberCode { get; set; }
    }

    /// <summary>One order; JD sends amounts and times as text ("yyyy-MM-dd HH:mm:ss").</summary>
    public class JdPopOrderSearchInfo
    {
        public string OrderId { get; set; }

        /// <summary>WAIT_SELLER_STOCK_OUT, WAIT_GOODS_RECEIVE_CONFIRM, FINISHED_L, TRADE_CANCELED and the like.</summary>
        public string OrderState { get; set; }

        public string OrderStateRemark { get; set; }

        public string PayType { get; set; }

        public string OrderTotalPrice { get; set; }

        public string OrderSellerPrice { get; set; }

        public string OrderPayment { get; set; }

        public string FreightPrice { get; set; }

        public string SellerDiscount { get; set; }

        /// <summary>The buyer's message.</summary>
        public string OrderRemark { get; set; }

        public string VenderRemark { get; set; }

        /// <summary>The buyer's account.</summary>
        public string Pin { get; set; }

        public string OrderStartTime { get; set; }

        public string OrderEndTime { get; set; }

        public string PaymentConfirmTime { get; set; }

        public string Modified { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }

        public UserInfo ConsigneeInfo { get; set; }

        public List<ItemInfo> ItemInfoList { get; set; }
    }

    /// <summary>One item line of an order.</summary>
    public class ItemInfo
    {
        public string SkuId { get; set; }

        public string OuterSkuId { get; set; }

        public string SkuName { get; set; }

        public string WareId { get; set; }

        public string JdPrice { get; set; }

        /// <summary>The quantity.</summary>
        public string ItemTotal { get; set; }
    }

    /// <summary>The consignee of an order; JD sends these fields as TDE cipher text.</summary>
    public class UserInfo
    {
        public string Fullname { get; set; }

        public string Telephone { get; set; }

        public string Mobile { get; set; }

        public string FullAddress { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string ProvinceId { get; set; }

        public string CityId { get; set; }

        public string CountyId { get; set; }

        public string TownId { get; set; }
    }

    public class SopJosShipmentResult
    {
        public bool Success { get; set; }

        public string ChineseErrCode { get; set; }

        public string EnglishErrCode { get; set; }

        public string ErrorCode { get; set; }
    }
}

namespace JdSdk.Domain.Order
{
    public class OrderPrintDataResult
    {
        public OrderPrintData ApiOrderPrintData { get; set; }
    }

    public class OrderPrintData
    {
        public string OrderId { get; set; }

        public Csnee Csnee { get; set; }

        public List<ItemInfo> Items { get; set; }

        public string VenderRemark { get; set; }

        public string OrderRemark { get; set; }

        public string OrderPayment { get; set; }
    }

    /// <summary>The consignee on an order's print data; JD sends these fields as TDE cipher text.</summary>
    public class Csnee
    {
        public string ConsName { get; set; }

        public string ConsAddress { get; set; }

        public string ConsHandset { get; set; }

        public string ConsPhone { get; set; }
    }
}
