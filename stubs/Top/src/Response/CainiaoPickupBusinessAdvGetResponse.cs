// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.adv.get.
    /// </summary>
    public class CainiaoPickupBusinessAdvGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public MarketingSenseEntryInfoDomain DataList { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The marketing entry.
        /// </summary>
        public class MarketingSenseEntryInfoDomain
        {
            public string Title { get; set; }

            public string Content { get; set; }

            public string Link { get; set; }
        }
    }
}
