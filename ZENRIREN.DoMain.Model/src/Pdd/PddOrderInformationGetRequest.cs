/*
 * Request for pdd.order.information.get: GetParam sends the caller's TradeNo under the key
 * order_sn, and the token is carried separately in AccessToken.
 */
using ZENRIREN.DoMain.Model.Pdd;
using Top.Api;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddOrderInformationGetRequest : IPddRequest
    {
        public string TradeNo { get; set; }

        #region Implementation of IPDDRequest

        public string ApiName
        {
            get { return "pdd.order.information.get"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            return new TopDictionary() { { "order_sn", TradeNo } };
        }
        #endregion
    }
}
