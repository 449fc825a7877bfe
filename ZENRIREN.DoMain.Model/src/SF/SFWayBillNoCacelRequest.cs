/*
 * Builds the XML message that asks the courier service to cancel an order before a waybill number
 * is issued, and describes the XML reply. SFWayBillNoCacelRequest holds an order id and head text,
 * and GetParamXml copies them into a CancelRequest tree (Request with Head, then Body, then
 * OrderConfirm) and serializes it as UTF-8 through XmlHelper. RequestBase carries the service,
 * lang and Head fields common to the request roots here, and SFResponse does the same for replies,
 * adding an optional ERROR element. Body and Order are reused by the order-creation request. Every
 * property is a string, and XmlSerializer leaves out any attribute whose value is null, so fields
 * a caller never sets are absent from the message rather than written empty.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.SF
{
    /// <summary>
    /// 订单取消请求
    /// </summary>
    [Serializable]
    [XmlRoot("Request")]
    public class CancelRequest : RequestBase
    {
        /// <summary>
        /// 请求体
        /// </summary>
        [XmlElement("Body")]
        public CancelBody Body { get; set; }
    }

    /// <summary>
    /// Wrapper for the Body element of a cancel request; its only child is the OrderConfirm
    /// element.
    /// </summary>
    public class CancelBody
    {
        [XmlElement("OrderConfirm")]
        public OrderConfirm OrderConfirm { get; set; }
    }

    /// <summary>
    /// Written as an OrderConfirm element whose two attributes carry all of the cancel data;
    /// GetParamXml below always sets dealtype to "2" and never lets the caller choose it.
    /// </summary>
    public class OrderConfirm
    {
        /// <summary>
        /// When left null this attribute is omitted rather than written empty, so the message then
        /// names no order at all.
        /// </summary>
        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        [XmlAttribute("dealtype")]
        public string Dealtype { get; set; }
    }

    /// <summary>
    /// 请求基类
    /// </summary>
    [Serializable]
    [XmlRoot("Request")]
    public abstract class RequestBase
    {
        /// <summary>
        /// 请求服务
        /// </summary>
        [XmlAttribute("service")]
        public string Service { get; set; }

        /// <summary>
        /// 请求语言编码
        /// </summary>
        [XmlAttribute("lang")]
        public string Lang { get; set; }

        /// <summary>
        /// 报文头
        /// </summary>
        [XmlElement("Head")]
        public string Head { get; set; }
    }

    /// <summary>
    /// 订单请求
    /// </summary>
    [Serializable]
    [XmlRoot("Request")]
    public class OrderRequest : RequestBase
    {
        /// <summary>
        /// 请求体
        /// </summary>
        [XmlElement("Body")]
        public Body Body { get; set; }
    }

    /// <summary>
    /// Body element of the order-creation request; it holds exactly one Order element, filled field
    /// by field in SFWayBillNoGetRequest.GetParamXml.
    /// </summary>
    public class Body
    {
        [XmlElement("Order")]
        public Order Order { get; set; }
    }

    /// <summary>
    /// A name attribute plus two value attributes describing one added service, all kept as raw
    /// strings.
    /// </summary>
    public class AddedService
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        [XmlAttribute("value1")]
        public string Value1 { get; set; }
    }
    /// <summary>
    /// Single Order element in which every field is an attribute, with j_ names for the sender and
    /// d_ names for the receiver. Counts and flags are strings too, so values such as
    /// ParcelQuantity or IsDoCall go out exactly as the caller formats them.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// 订单号唯一
        /// </summary>
        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        /// <summary>
        /// 寄件公司
        /// </summary>
        [XmlAttribute("j_company")]
        public string Company { get; set; }

        /// <summary>
        /// 寄件人
        /// </summary>
        [XmlAttribute("j_contact")]
        public string Contact { get; set; }

        /// <summary>
        /// 寄件电话
        /// </summary>
        [XmlAttribute("j_tel")]
        public string Tel { get; set; }

        /// <summary>
        /// 寄件手机
        /// </summary>
        [XmlAttribute("j_mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// 寄件省份
        /// </summary>
        [XmlAttribute("j_province")]
        public string Province { get; set; }

        /// <summary>
        /// 寄件城市
        /// </summary>
        [XmlAttribute("j_city")]
        public string City { get; set; }

        /// <summary>
        /// 寄件所在区县
        /// </summary>
        [XmlAttribute("j_county")]
        public string County { get; set; }

        /// <summary>
        /// 寄件详细地址
        /// </summary>
        [XmlAttribute("j_address")]
        public string Address { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        [XmlAttribute("d_contact")]
        public string RContact { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        [XmlAttribute("d_tel")]
        public string RTel { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        [XmlAttribute("d_mobile")]
        public string RMobile { get; set; }

        /// <summary>
        /// 收件人省份
        /// </summary>
        [XmlAttribute("d_province")]
        public string RProvince { get; set; }

        /// <summary>
        /// 收件人城市
        /// </summary>
        [XmlAttribute("d_city")]
        public string RCity { get; set; }

        /// <summary>
        /// 收件人所在区县
        /// </summary>
        [XmlAttribute("d_county")]
        public string RCounty { get; set; }

        /// <summary>
        /// 收件人详细地址
        /// </summary>
        [XmlAttribute("d_address")]
        public string RAddress { get; set; }

        /// <summary>
        /// 顺丰快递业务种类：
        /// 1 规则添加数 1-顺丰当日达,2-次日顺丰特惠(次日「省内」),6-次日顺丰特惠(次日「省际」),3-次晨达,17-顺丰次日送(次日「省内」),18-顺丰次日送(次日「省际」)
        /// </summary>
        [XmlAttribute("express_type")]
        public string ExpressType { get; set; }

        /// <summary>
        /// 顺丰月结卡号 月结账号为9开头点10位的不需要加密其他加密
        /// </summary>
        [XmlAttribute("pay_method")]
        public string PayMethod { get; set; }

        /// <summary>
        /// 顺丰分配的用户编码
        /// </summary>
        [XmlAttribute("custid")]
        public string CustId { get; set; }

        /// <summary>
        /// 包裹数
        /// </summary>
        [XmlAttribute("parcel_quantity")]
        public string ParcelQuantity { get; set; }

        /// <summary>
        /// 是否通知顺丰上门取件1：是  0：否
        /// </summary>
        [XmlAttribute("is_docall")]
        public string IsDoCall { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 是否要母子单0：不要；1：要 只针对同一订单同一收货地址多运单号
        /// </summary>
        [XmlAttribute("is_unified_waybill_no")]
        public string IsUnifiedWaybillNo { get; set; }

        /// <summary>
        /// The order builder always sets this attribute to "1", and no other code here assigns it.
        /// </summary>
        [XmlAttribute("routelabelService")]
        public string RoutelabelService { get; set; }
    }
    /// <summary>
    /// Common shape of the replies read in this namespace: a service attribute, a Head element and
    /// an optional ERROR element. Each subclass adds its own Body and declares the Response root
    /// name.
    /// </summary>
    public abstract class SFResponse
    {
        /// <summary>
        /// 请求服务
        /// </summary>
        [XmlAttribute("service")]
        public string Service { get; set; }

        /// <summary>
        /// 报文头
        /// </summary>
        [XmlElement("Head")]
        public string Head { get; set; }

        /// <summary>
        /// 返回的错误
        /// </summary>
        [XmlElement("ERROR")]
        public SFError Error { get; set; }
    }
    /// <summary>
    /// Filled from the ERROR element: its code attribute goes to Code and its text content to
    /// Message, so an ERROR element with code "x" and text "bad" gives Code "x" and Message "bad".
    /// The Error property of the parent stays null when the reply has no ERROR element.
    /// </summary>
    public class SFError
    {
        /// <summary>
        /// 错误编码
        /// </summary>
        [XmlAttribute("code")]
        public string Code { get; set; }

        /// <summary>
        /// 错误详情
        /// </summary>
        [XmlText]
        public string Message { get; set; }
    }


    /// <summary>
    /// 得到运单号之前取消运单
    /// OrderConfirmService
    /// </summary>
    public class SFWayBillNoCacelRequest : ISFRequest<SFWayBillNoCancelReponse>
    {
        /// <summary>
        /// The only caller-supplied value in the body; it is copied to the orderid attribute.
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// Fixed service name written to the root service attribute; with no setter, every instance
        /// asks for the same service.
        /// </summary>
        public string Service { get { return "OrderConfirmService"; } }
        /// <summary>
        /// Builds a fresh CancelRequest on each call, so later changes to OrderId or Head show up
        /// in the next call's XML. Lang is never assigned, so no lang attribute is written.
        /// </summary>
        public string GetParamXml()
        {
            CancelRequest request = new CancelRequest()
            {
                Service = this.Service,
                Head = this.Head,
                Body = new CancelBody()
                {
                  OrderConfirm=new OrderConfirm{ Orderid=this.OrderId,Dealtype="2"}
                }
            };
            // Serialization goes through XmlHelper with Encoding.UTF8, and its string result is
            // returned unchanged.
            return XmlHelper.XmlSerialize(request, Encoding.UTF8);
        }

        /// <summary>
        /// Copied as element text into Head; XmlSerializer escapes special characters, so markup
        /// passed here arrives as literal text, not as child elements.
        /// </summary>
        public string Head { get; set; }
        public string KeyWords { get; set; }
    }
    /// <summary>
    /// Reply to OrderConfirmService, read from a Response root; Body stays null if the reply
    /// contains no Body element.
    /// </summary>
    [Serializable]
    [XmlRoot("Response")]
    public class SFWayBillNoCancelReponse : SFResponse
    {
        [XmlElement("Body")]
        public SFWayBillNoCancelBody Body { get; set; }
    }

    public class SFWayBillNoCancelBody
    {
        /// <summary>
        /// The element is named OrderResponse even though the type is OrderConfirmResponse; the
        /// XmlElement name, not the type name, decides what is read.
        /// </summary>
        [XmlElement("OrderResponse")]
        public OrderConfirmResponse OrderConfirmResponse { get; set; }
    }

    public class OrderConfirmResponse
    {
        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        /// <summary>
        /// res_status is kept as raw text, and nothing here interprets its values.
        /// </summary>
        [XmlAttribute("res_status")]
        public string Status { get; set; }
    }
}
