namespace ZENRIREN.DoMain.Model.mall
{
    /// <summary>
    /// 一号店请求。
    /// </summary>
    public interface IMallRequest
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
        string GetParam();
    }
}
