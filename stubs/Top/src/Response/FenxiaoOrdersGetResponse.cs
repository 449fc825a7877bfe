// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.fenxiao.orders.get.
    /// </summary>
    public class FenxiaoOrdersGetResponse : TopResponse
    {
        public long TotalResults { get; set; }

        public List<TopDpOrderDoDomain> PurchaseOrders { get; set; }

        /// <summary>
        /// A purchase order.
        /// </summary>
        public class TopDpOrderDoDomain
        {
            public long FenxiaoId { get; set; }

            public string Status { get; set; }

            public string Created { get; set; }

            public string Modified { get; set; }

            public string BuyerNick { get; set; }

            public ReceiverDomain Receiver { get; set; }
        }

        /// <summary>
        /// The receiver of a purchase order.
        /// </summary>
        public class ReceiverDomain
        {
            public string Name { get; set; }

            public string MobilePhone { get; set; }

            public string Phone { get; set; }

            public string State { get; set; }

            public string City { get; set; }

            public string District { get; set; }

            public string Address { get; set; }
        }
    }
}
