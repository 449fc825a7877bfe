/*
 * Builds the XML that asks OrderSearchService about an existing order. SFWaybillNoSearchRequest
 * takes an order id and head text, and GetParamXml wraps them in a WaybillNoSearchRequest, its
 * Body and an OrderSearch element, then serializes the tree as UTF-8 through XmlHelper.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.SF
{
    /// <summary>
    /// 电子面单查询
    /// </summary>
    [Serializable]
    [XmlRoot("Request")]
    public class WaybillNoSearchRequest : RequestBase
    {
        /// <summary>
        /// 请求体
        /// </summary>
        [XmlElement("Body")]
        public OrderSearchBody Body { get; set; }
    }

    /// <summary>
    /// The property is called OrderConfirm but is written as the OrderSearch element; the
    /// XmlElement name, not the property name, fixes the XML.
    /// </summary>
    public class OrderSearchBody
    {
        [XmlElement("OrderSearch")]
        public OrderSearch OrderConfirm { get; set; }
    }

    public class OrderSearch
    {
        /// <summary>
        /// 调用查询订单号
        /// </summary>
        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        /// <summary>
        /// 查询类型S:面单查询 E:联单查询
        /// </summary>
        [XmlAttribute("search_type")]
        public string SearchType { get; set; }
    }
    


    /// <summary>
    /// 订单查询请求
    /// </summary>
    public class SFWaybillNoSearchRequest : ISFRequest<SFWaybillNoSearchResponse>
    {
        public string OrderId { get; set; }
        public string Service { get { return "OrderSearchService"; } }
        public string Head { get; set; }
        public string KeyWords { get; set; }
        /// <summary>
        /// Only orderid is filled in; SearchType stays null, and XmlSerializer then omits the
        /// search_type attribute from the message.
        /// </summary>
        public string GetParamXml()
        {
            WaybillNoSearchRequest request = new WaybillNoSearchRequest()
            {
                Service = this.Service,
                Head = this.Head,
                Body = new OrderSearchBody()
                {
                    OrderConfirm = new OrderSearch()
                    {
                        Orderid = OrderId
                    }
                }
            };

            return  XmlHelper.XmlSerialize(request,Encoding.UTF8);
        }
    }
}
