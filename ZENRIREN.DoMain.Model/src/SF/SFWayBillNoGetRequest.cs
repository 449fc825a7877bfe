/*
 * Builds the XML message that creates an order with the courier service, and maps the reply
 * carrying the waybill number and routing-label data. Callers fill the flat SFWayBillNoGetRequest,
 * and GetParamXml copies its sender, receiver and option fields into the shared OrderRequest, Body
 * and Order tree, adds routelabelService "1", and serializes it as UTF-8 through XmlHelper. The
 * reply is read into SFWayBillNoGetResponse. Its Body holds an OrderResponse with order, code and
 * mailno attributes, and a nested rls_info element whose rls_detail child carries the label fields
 * as attributes.
 */
using System;
using System.Text;
using ZENRIREN.Utility;
using System.Xml.Serialization;
namespace ZENRIREN.DoMain.Model.SF
{
    /// <summary>
    /// 直接根据订单接口得到运单号
    /// </summary>
    [Serializable]
    public class SFWayBillNoGetRequest:ISFRequest<SFWayBillNoGetResponse>
    {
        #region ISFRequest
        /// <summary>
        /// Fixed service name written into the root service attribute; with no setter, it cannot be
        /// changed per instance.
        /// </summary>
        public string Service { get { return "OrderService"; } }
        
        /// <summary>
        /// Plain text placed in the Head element; XmlSerializer escapes it, so it cannot carry
        /// child elements.
        /// </summary>
        public string Head { get; set; }
        public string KeyWords { get; set; }
        #endregion
        /// <summary>
        /// 订单编号
        /// </summary>
        public string Orderid { get; set; }

        /// <summary>
        /// 寄件公司
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// 寄件人
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 寄件电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 寄件手机
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 寄件省份
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 寄件城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 寄件所在区县
        /// </summary>
        public string County { get; set; }

        /// <summary>
        /// 寄件详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string RContact { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string RTel { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        public string RMobile { get; set; }

        /// <summary>
        /// 收件人省份
        /// </summary>
        public string RProvince { get; set; }

        /// <summary>
        /// 收件人城市
        /// </summary>
        public string RCity { get; set; }

        /// <summary>
        /// 收件人所在区县
        /// </summary>
        public string RCounty { get; set; }

        /// <summary>
        /// 收件人详细地址
        /// </summary>
        public string RAddress { get; set; }

        /// <summary>
        /// 顺丰快递业务种类：
        /// 1 规则添加数 1-顺丰当日达,2-次日顺丰特惠(次日「省内」),6-次日顺丰特惠(次日「省际」),3-次晨达,17-顺丰次日送(次日「省内」),18-顺丰次日送(次日「省际」)
        /// </summary>
        public string ExpressType { get; set; }

        /// <summary>
        /// 顺丰月结卡号 月结账号为9开头点10位的不需要加密其他加密
        /// </summary>
        public string PayMethod { get; set; }


        /// <summary>
        /// 月结卡号
        /// </summary>
        public string MonthlyCard { get; set; }

        /// <summary>
        /// 顺丰分配的用户编码
        /// </summary>
        public string CustId { get; set; }

        /// <summary>
        /// 包裹数
        /// </summary>
        public string ParcelQuantity { get; set; }

        /// <summary>
        /// 是否通知顺丰上门取件1：是  0：否
        /// </summary>
        public string IsDoCall { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否要母子单0：不要；1：要 只针对同一订单同一收货地址多运单号
        /// </summary>
        public string IsUnifiedWaybillNo { get; set; }

        /// <summary>
        /// 增值服务
        /// </summary>
        public AddedService AddedService { get; set; }
        /// <summary>
        /// Rebuilds the whole Order from the current property values on each call. Any property
        /// left null becomes a missing attribute rather than an empty one.
        /// </summary>
        public string GetParamXml()
        {
            // Fields map one to one onto Order, so a new order field needs a property here, a
            // matching Order attribute and a line in this initializer, or it never reaches the
            // XML.
            OrderRequest request = new OrderRequest()
            {
                Service = this.Service,
                Head = this.Head,
                Body = new Body()
                {
                    Order = new Order()
                    {
                        Orderid = this.Orderid,
                        Address = this.Address,
                        City = this.City,
                        Company = this.Company,
                        Contact = this.Contact,
                        County = this.County,
                        CustId = this.CustId,
                        ExpressType = this.ExpressType,
                        IsDoCall = this.IsDoCall,
                        IsUnifiedWaybillNo = this.IsUnifiedWaybillNo,
                        RAddress = this.RAddress,
                        RCity = this.RCity,
                        RContact = this.RContact,
                        RCounty = this.RCounty,
                        RMobile = this.RMobile,
                        RProvince = this.RProvince,
                        RTel = this.RTel,
                        Remark = this.Remark,
                        ParcelQuantity = this.ParcelQuantity,
                        PayMethod = this.PayMethod,
                        Province = this.Province,
                        Tel = this.Tel,
                        Mobile = Mobile,
                        RoutelabelService="1"//需要路由标签数据
                    }
                }
            };
            // Returns XmlHelper's UTF-8 serialization of the whole request tree as a string.
            return XmlHelper.XmlSerialize(request, Encoding.UTF8);
        }
    }

    /// <summary>
    /// Reply to OrderService; SFResponse supplies service, Head and ERROR, and this class adds the
    /// Body.
    /// </summary>
    [Serializable]
    [XmlRoot("Response")]
    public class SFWayBillNoGetResponse : SFResponse
    {
        [XmlElement("Body")]
        public WayBillNoBody Body { get; set; }
    }
    /// <summary>
    /// Wrapper for the reply Body; its single OrderResponse child is null when the reply has none.
    /// </summary>
    public class WayBillNoBody
    {
        [XmlElement("OrderResponse")]
        public OrderResponse OrderResponse { get; set; }
    }
    /// <summary>
    /// Reply attributes are kept as raw strings and not parsed here; rls_info is a child element
    /// rather than an attribute, so RlsInfo is null when the reply has no label block.
    /// </summary>
    public class OrderResponse
    {
        [XmlAttribute("filter_result")]
        public string FilterResult { get; set; }

        [XmlAttribute("destcode")]
        public string DestCode { get; set; }

        /// <summary>
        /// mailno is read independently of RlsDetail.WaybillNo; the two come from different places
        /// in the reply.
        /// </summary>
        [XmlAttribute("mailno")]
        public string Mailno { get; set; }

        [XmlAttribute("origincode")]
        public string Origincode { get; set; }

        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        [XmlElement("rls_info")]
        public RlsInfo RlsInfo { get; set; }
    }
    /// <summary>
    /// Label block: rls_errormsg, invoke_result and rls_code are attributes, while rls_detail is a
    /// child element mapped to the property named RlsRetail, so code that reads the detail must use
    /// that name.
    /// </summary>
    public class RlsInfo
    {
        [XmlAttribute("rls_errormsg")]
        public string RlsErrormsg { get; set; }

        [XmlAttribute("invoke_result")]
        public string InvokeResult { get; set; }

        [XmlAttribute("rls_code")]
        public string RlsCode { get; set; }

        [XmlElement("rls_detail")]
        public RlsDetail RlsRetail { get; set; }
    }
    /// <summary>
    /// Each label field is an attribute on rls_detail read as a string; an attribute missing from
    /// the reply leaves its property null, not empty.
    /// </summary>
    public class RlsDetail
    {
        /// <summary>
        /// 运单号
        /// </summary>
        [XmlAttribute("waybillNo")]
        public string WaybillNo { get; set; }

        /// <summary>
        /// 原寄地转运场
        /// </summary>
        [XmlAttribute("sourceTransferCode")]
        public string SourceTransferCode { get; set; }

        /// <summary>
        /// 原寄地城市/网点
        /// </summary>
        [XmlAttribute("sourceCityCode")]
        public string SourceCityCode { get; set; }

        /// <summary>
        /// 原寄地网点内部编码
        /// </summary>
        [XmlAttribute("sourceDeptCode")]
        public string SourceDeptCode { get; set; }

        /// <summary>
        /// 原寄地小件员内部编码
        /// </summary>
        [XmlAttribute("sourceTeamCode")]
        public string SourceTeamCode { get; set; }

        /// <summary>
        /// 目的地城市代码
        /// </summary>
        [XmlAttribute("destCityCode")]
        public string DestCityCode { get; set; }

        /// <summary>
        /// 目的地网点内部编码
        /// </summary>
        [XmlAttribute("destDeptCode")]
        public string DestDeptCode { get; set; }

        /// <summary>
        /// 目的地网点外部编码
        /// </summary>
        [XmlAttribute("destDeptCodeMapping")]
        public string DestDeptCodeMapping { get; set; }

        /// <summary>
        /// 目的地小件员内部编码
        /// </summary>
        [XmlAttribute("destTeamCode")]
        public string DestTeamCode { get; set; }

        /// <summary>
        /// 目的地转运场
        /// </summary>
        [XmlAttribute("destTransferCode")]
        public string DestTransferCode { get; set; }

        /// <summary>
        /// 目的地路由标签
        /// </summary>
        [XmlAttribute("destRouteLabel")]
        public string DestRouteLabel { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [XmlAttribute("proName")]
        public string ProName { get; set; }

        /// <summary>
        /// 货物类型代码
        /// </summary>
        [XmlAttribute("cargoTypeCode")]
        public string CargoTypeCode { get; set; }

        /// <summary>
        /// 时限类型代码
        /// </summary>
        [XmlAttribute("limitTypeCode")]
        public string LimitTypeCode { get; set; }

        /// <summary>
        /// 快速类型代码
        /// </summary>
        [XmlAttribute("expressTypeCode")]
        public string ExpressTypeCode { get; set; }

        /// <summary>
        /// 编码类型
        /// </summary>
        [XmlAttribute("codingMapping")]
        public string CodingMapping { get; set; }

        /// <summary>
        /// 码单标记
        /// </summary>
        [XmlAttribute("xbFlag")]
        public string XbFlag { get; set; }

        /// <summary>
        /// 打印标记
        /// </summary>
        [XmlAttribute("printFlag")]
        public string PrintFlag { get; set; }

        /// <summary>
        /// 大头笔
        /// </summary>
        [XmlAttribute("twoDimensionCode")]
        public string TwoDimensionCode { get; set; }

        /// <summary>
        /// proCode, printIcon and checkCode are read like the fields above, as raw strings with no
        /// parsing or checks.
        /// </summary>
        [XmlAttribute("proCode")]
        public string ProCode { get; set; }

        [XmlAttribute("printIcon")]
        public string PrintIcon { get; set; }

        [XmlAttribute("checkCode")]
        public string CheckCode { get; set; }
    }
}
