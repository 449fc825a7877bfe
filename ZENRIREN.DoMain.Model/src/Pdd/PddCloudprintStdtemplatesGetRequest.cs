/*
 * Request for pdd.cloudprint.stdtemplates.get. The caller sets WpCode and AccessToken, and
 * GetParam sends only wp_code, passing WpCode through as it is, null included.
 */
using ZENRIREN.DoMain.Model.Pdd;
using Top.Api;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddCloudPrintStdtemplatesGetRequest: IPddRequest
    {
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string WpCode { get; set; }

        #region Implementation of IPDDRequest

        public string ApiName
        {
            get { return "pdd.cloudprint.stdtemplates.get"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            return new TopDictionary() { {"wp_code", WpCode} };
        }
        #endregion
    }
}
