// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using JdSdk.response.vas;

namespace JdSdk.request.vas
{
    public class JingDongVasSubscribeGetByCodeRequest : JdRequest<JingDongVasSubscribeGetByCodeResponse>
    {
        public JingDongVasSubscribeGetByCodeRequest() : base("jingdong.vas.subscribe.getByCode") { }

        public string ItemCode { get; set; }
    }
}

namespace JdSdk.response.vas
{
    public class JingDongVasSubscribeGetByCodeResponse : JdResponse
    {
        /// <summary>End of the shop's subscription to the service item.</summary>
        public long EndDate { get; set; }
    }
}
