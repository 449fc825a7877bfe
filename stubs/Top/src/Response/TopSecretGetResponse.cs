// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.secret.get (used by SecurityClientV2).
    /// </summary>
    internal class TopSecretGetResponse : TopResponse
    {
        /// <summary>The secret, base64.</summary>
        public string Secret { get; set; }
    }
}
