// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// The package of a waybill of TMS_WAYBILL_GET.
    /// </summary>
    public class PackageInfoDto
    {
        public List<Item> items { get; set; }
    }
}
