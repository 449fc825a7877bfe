// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.noticeinfo.get.
    /// </summary>
    public class CainiaoPickupBusinessNoticeinfoGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public MarketingSenseEntryInfoDomain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The notice.
        /// </summary>
        public class MarketingSenseEntryInfoDomain
        {
            public string Title { get; set; }

            public string Content { get; set; }

            public string Link { get; set; }
        }
    }
}
