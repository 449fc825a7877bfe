/*
 * GetBatchFullInfoResponse binds the snake_case keys trade_list and not_find_tids through
 * JsonProperty, keeping both as strings; BatchFullInfo holds typed counterparts,
 * TradeFullinfoGetResponse objects and not-found ids as longs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Top.Api.Response;

namespace ZENRIREN.DoMain.Model.Models
{
    public class GetBatchFullInfoResponse
    {
        [JsonProperty("trade_list")]
        public List<string> TradeList { get; set; }

        [JsonProperty("not_find_tids")]
        public string NoFindTids { get; set; }
    }

    /// <summary>
    /// 批量获取Trade信息
    /// </summary>
    public class BatchFullInfo
    {
        public List<TradeFullinfoGetResponse> TradeFullinfoGetResponses { get; set; }
        public List<long> NoFindTids { get; set; }
    }
}
