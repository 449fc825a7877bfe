namespace ZENRIREN.DoMain.Model.Pdd
{
    /// <summary>
    /// Pdd请求。
    /// </summary>
    public interface IPddRequest
    {
        /// <summary>
        /// Api名称。
        /// </summary>
        string ApiName { get; }

        /// <summary>
        /// AccessToken。
        /// </summary>
        string AccessToken { get; set; }

        /// <summary>
        /// 获得请求参数。
        /// </summary>
        /// <returns></returns>
        Top.Api.TopDictionary GetParam();
    }
}
