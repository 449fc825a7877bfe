// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.waybill.ii.query.by.tradecode.
    /// </summary>
    public class CainiaoWaybillIiQueryByTradecodeResponse : TopResponse
    {
        public List<WaybillDetailQueryByBizSubCodeResponseDomain> Modules { get; set; }

        /// <summary>
        /// The waybill found for one trade.
        /// </summary>
        public class WaybillDetailQueryByBizSubCodeResponseDomain
        {
            public string ObjectId { get; set; }

            public WaybillCloudPrintResponseDomain WaybillCloudPrintResponse { get; set; }
        }

        /// <summary>
        /// A waybill and its print data.
        /// </summary>
        public class WaybillCloudPrintResponseDomain
        {
            public string ObjectId { get; set; }

            public string WaybillCode { get; set; }

            public string PrintData { get; set; }
        }
    }
}
