// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.fenxiao.orders.get.
    /// </summary>
    public class FenxiaoOrdersGetResponse : TopResponse
    {
        public List<TopDpOrderDoDomain> PurchaseOrders { get; set; }

        /// <summary>
        /// A purchase order.
        /// </summary>
        public class TopDpOrderDoDomain
        {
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

            public string Address { get; set; }
        }
    }
}
