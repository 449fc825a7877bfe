using Pac.Api.Dataobject.Request.TMS_WAYBILL_GET;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 面单打印数据收件人 (CaiNiaoData.recipient): the recipient the waybill was taken for.
    /// </summary>
    public class Recipient
    {
        public string name { get; set; }

        public string mobile { get; set; }

        public string phone { get; set; }

        public AddressDto address { get; set; }
    }

    /// <summary>
    /// 面单打印数据寄件人 (CaiNiaoData.sender)
    /// </summary>
    public class Sender
    {
        public string name { get; set; }

        public string mobile { get; set; }

        public string phone { get; set; }

        public AddressDto address { get; set; }
    }
}
