// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.waybill.ii.get.
    /// </summary>
    public class CainiaoWaybillIiGetResponse : TopResponse
    {
        public List<WaybillCloudPrintResponseDomain> Modules { get; set; }

        /// <summary>
        /// One waybill taken.
        /// </summary>
        public class WaybillCloudPrintResponseDomain
        {
            public string ObjectId { get; set; }

            public string WaybillCode { get; set; }

            public string ParentWaybillCode { get; set; }

            public string PrintData { get; set; }
        }
    }
}
