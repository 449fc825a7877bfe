// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.callguoguo.
    /// </summary>
    public class CainiaoPickupBusinessCallguoguoResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public List<TdInterResultDomain> DataList { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The result for one package: its pickup order (TdOrderId, which status and cancel
        /// take) and, when printing, the courier's waybill number and print data.
        /// </summary>
        public class TdInterResultDomain
        {
            public string PackageId { get; set; }

            public bool Success { get; set; }

            public long TdOrderId { get; set; }

            public string CpCode { get; set; }

            public string MailNo { get; set; }

            public string PrintData { get; set; }

            public string ErrorMsg { get; set; }
        }
    }
}
