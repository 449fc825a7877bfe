// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.items.onsale.get: one page of the seller's items on sale.
    /// </summary>
    public class ItemsOnsaleGetResponse : TopResponse
    {
        public long TotalResults { get; set; }

        public List<Item> Items { get; set; }
    }
}
