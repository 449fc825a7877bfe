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
        /// The extended secret number of a trade's receiver and when it now lapses.
        /// </summary>
        public class SecretNoDomain
        {
            public string Oaid { get; set; }

            public long OrderId { get; set; }

            public string Scene { get; set; }

            public string SecretNoExpireTime { get; set; }
        }
    }
}
