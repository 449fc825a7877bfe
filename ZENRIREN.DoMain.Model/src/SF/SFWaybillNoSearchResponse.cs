/*
 * XML reply with a Response root: its Body element holds one OrderResponse element, reached
 * through Body.OrderResponse.
 */
using System;
using System.Xml.Serialization;

namespace ZENRIREN.DoMain.Model.SF
{
    [Serializable]
    [XmlRoot("Response")]
    public class SFWaybillNoSearchResponse:SFResponse
    {
        [XmlElement("Body")]
        public OrderResponseBody Body { get; set; }
    }

    public class OrderResponseBody
    {
        [XmlElement("OrderResponse")]
        public OrderResponse OrderResponse { get; set; }
    }
}
