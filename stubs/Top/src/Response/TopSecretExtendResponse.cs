// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.secret.extend.
    /// </summary>
    public class TopSecretExtendResponse : TopResponse
    {
        public SecretNoDomain Result { get; set; }

        /// <summary>
        /// The extended secret number; the project passes it on.
        /// </summary>
        public class SecretNoDomain
        {
        }
    }
}
