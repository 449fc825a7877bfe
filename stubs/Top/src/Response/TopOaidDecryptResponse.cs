// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.oaid.decrypt.
    /// </summary>
    public class TopOaidDecryptResponse : TopResponse
    {
        public List<ReceiverDomain> ReceiverList { get; set; }

        /// <summary>
        /// One decrypted receiver of a trade (tid, oaid), in plain text; address_detail is the
        /// street part, secret_no_expire_time when the receiver's secret number lapses.
        /// </summary>
        public class ReceiverDomain
        {
            public string Oaid { get; set; }

            public string Tid { get; set; }

            public string Name { get; set; }

            public string Mobile { get; set; }

            public string Phone { get; set; }

            public string State { get; set; }

            public string City { get; set; }

            public string District { get; set; }

            public string Town { get; set; }

            public string AddressDetail { get; set; }

            public string Zip { get; set; }

            public string SecretNoExpireTime { get; set; }
        }
    }
}
