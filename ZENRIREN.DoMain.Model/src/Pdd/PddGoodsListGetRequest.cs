/*
 * Request for pdd.goods.list.get. The API name is fixed, and the caller supplies the token, page
 * and page size.
 */
using Top.Api;

namespace ZENRIREN.DoMain.Model.pdd
{
    /// <summary>
    /// https://open.pinduoduo.com/#/apidocument/apireference?api=pdd.goods.list.get
    /// </summary>
    public class PddGoodsListGetRequest : ZENRIREN.DoMain.Model.Pdd.IPddRequest
    {
        /// <summary>
        /// 分页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 页数
        /// </summary>
        public int Page { get; set; }

        #region Implementation of IPddRequest

        public string ApiName
        {
            get { return "pdd.goods.list.get"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            // Both ints are always sent, so an unset value goes out as 0 instead of being left
            // out; for example Page=2 and PageSize=50 give page_size=50 and page=2.
            return new TopDictionary() { { "page_size", PageSize }, { "page", Page } };
        }
        #endregion
    }
}
