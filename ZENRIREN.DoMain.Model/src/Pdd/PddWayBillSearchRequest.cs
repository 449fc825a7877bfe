/*
 * Request for pdd.waybill.search: GetParam sends only wp_code, taken from WpCode, and the token is
 * carried in AccessToken.
 */
using ZENRIREN.DoMain.Model.Pdd;
using Top.Api;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddWayBillSearchRequest : IPddRequest
    {

        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string WpCode { get; set; }


        #region Implementation of IPddRequest

        public string ApiName
        {
            get { return "pdd.waybill.search"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            return new TopDictionary() { { "wp_code", WpCode } };
        }
        #endregion
    }
}
