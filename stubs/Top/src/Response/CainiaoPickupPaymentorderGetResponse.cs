// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.paymentorder.get.
    /// </summary>
    public class CainiaoPickupPaymentorderGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public PageDtoDomain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// A page of bills.
        /// </summary>
        public class PageDtoDomain
        {
            public long TotalCount { get; set; }

            public long PageIndex { get; set; }

            public long PageSize { get; set; }

            public List<PaymentDomain> PaymentList { get; set; }
        }

        /// <summary>
        /// The bill of one pickup order; Amount in fen.
        /// </summary>
        public class PaymentDomain
        {
            public string GuoguoOrderId { get; set; }

            public string CpCode { get; set; }

            public string MailNo { get; set; }

            public long Amount { get; set; }

            public string PayStatus { get; set; }

            public string GmtCreate { get; set; }
        }
    }
}
