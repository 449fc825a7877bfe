// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.top.secret.get: the seller's field secret of a version (used by SecurityClientV2).
    /// </summary>
    internal class TopSecretGetRequest : BaseTopRequest<TopSecretGetResponse>
    {
        public string RandomNum { get; set; }

        public long? SecretVersion { get; set; }

        public override string GetApiName()
        {
            return "taobao.top.secret.get";
        }
    }
}
