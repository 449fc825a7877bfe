// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// The orders a waybill of TMS_WAYBILL_GET is for.
    /// </summary>
    public class OrderInfoDto
    {
        public string orderChannelsType { get; set; }

        public List<string> tradeOrderList { get; set; }
    }
}
