// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.logistics.address.search.
    /// </summary>
    public class LogisticsAddressSearchResponse : TopResponse
    {
        public List<AddressResult> Addresses { get; set; }
    }
}
