// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE
{
    /// <summary>
    /// The package of TMS_WAYBILL_UPDATE.
    /// </summary>
    public class PackageInfoDto
    {
        public List<Item> items { get; set; }
    }
}
