// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.oaid.merge.
    /// </summary>
    public class TopOaidMergeResponse : TopResponse
    {
        public List<string> TidList { get; set; }
    }
}
