/*
 * Request for pdd.waybill.get. The caller sets TradeOrderInfoDtoRequest, and GetParam serializes
 * it to JSON as the single parameter param_waybill_cloud_print_apply_new_request.
 */
using Newtonsoft.Json;
using Top.Api;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;
using System;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddWayBillGetRequest : IPddRequest
    {
        public TradeOrderInfoDtoRequest TradeOrderInfoDtoRequest { get; set; }


        #region Implementation of IPddRequest

        public string ApiName
        {
            get { return "pdd.waybill.get"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            // GetParam throws when the request object is unset, so it must be assigned before the
            // parameters are built.
            if (TradeOrderInfoDtoRequest == null)
            {
                throw new NullReferenceException("TradeOrderInfoDtoRequest is not null");
            }

            return new TopDictionary()
            {
                {"param_waybill_cloud_print_apply_new_request", JsonConvert.SerializeObject(TradeOrderInfoDtoRequest)}
            };
        }
        #endregion
    }
}
