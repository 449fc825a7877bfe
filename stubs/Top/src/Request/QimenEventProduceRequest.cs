// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.qimen.event.produce: Reports a trade event.
    /// </summary>
    public class QimenEventProduceRequest : BaseTopRequest<QimenEventProduceResponse>
    {
        public string Status { get; set; }

        public string Tid { get; set; }

        public string Ext { get; set; }

        public string Platform { get; set; }

        public long? Create { get; set; }

        public string Nick { get; set; }

        public override string GetApiName()
        {
            return "taobao.qimen.event.produce";
        }
    }
}
