/*
 * Waybill search reply: the body is read from pdd_waybill_search_response into
 * PddWayBillSearchResult, and errors from error_response.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddWayBillSearchResponse : PddResponse
    {
        [JsonProperty("pdd_waybill_search_response")]
        public PddWaybillSearchResponse PddWayBillSearchResult { get; set; }
    }
}
