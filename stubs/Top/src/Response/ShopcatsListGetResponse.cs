// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.shopcats.list.get.
    /// </summary>
    public class ShopcatsListGetResponse : TopResponse
    {
        public List<ShopCat> ShopCats { get; set; }
    }
}
