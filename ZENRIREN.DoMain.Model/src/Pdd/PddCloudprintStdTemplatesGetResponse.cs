/*
 * Reply to the standard cloud-print template query; the payload is read from
 * pdd_cloudprint_stdtemplates_get_response and errors from the inherited error_response.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddCloudPrintStdtemplatesGetResponse : PddResponse
    {
        [JsonProperty("pdd_cloudprint_stdtemplates_get_response")]
        public PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesResult { get; set; }
    }
}
