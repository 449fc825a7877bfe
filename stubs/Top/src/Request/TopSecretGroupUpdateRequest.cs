// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.top.secret.group.update: Adds a receiver to or removes it from a star group.
    /// </summary>
    public class TopSecretGroupUpdateRequest : BaseTopRequest<TopSecretGroupUpdateResponse>
    {
        public SecretOrderGGroupUpdateExternalRequestDomain SecretOrderGGroupUpdateExternalRequest_ { get; set; }

        public override string GetApiName()
        {
            return "taobao.top.secret.group.update";
        }

        /// <summary>
        /// The receiver and the change.
        /// </summary>
        public class SecretOrderGGroupUpdateExternalRequestDomain
        {
            public string Oaid { get; set; }

            public string OperateType { get; set; }

            public List<string> MobileList { get; set; }
        }
    }
}
