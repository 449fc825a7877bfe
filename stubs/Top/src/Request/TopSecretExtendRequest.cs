// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.top.secret.extend: Extends the validity of a receiver's secret number.
    /// </summary>
    public class TopSecretExtendRequest : BaseTopRequest<TopSecretExtendResponse>
    {
        public SecretNoExtendRequestDomain ExtendRequest_ { get; set; }

        public override string GetApiName()
        {
            return "taobao.top.secret.extend";
        }

        /// <summary>
        /// The secret number to extend.
        /// </summary>
        public class SecretNoExtendRequestDomain
        {
            public string Oaid { get; set; }

            public long? OrderId { get; set; }

            public string Scene { get; set; }

            public int? ExtendDays { get; set; }
        }
    }
}
