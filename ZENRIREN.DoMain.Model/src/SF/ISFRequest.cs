namespace ZENRIREN.DoMain.Model.SF
{
    /// <summary>
    /// 顺丰请求。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISFRequest<T> where T : SFResponse
    {
        /// <summary>
        /// Api名称。
        /// </summary>
        string Service { get; }

        /// <summary>
        /// 请求头
        /// </summary>
        string Head { get; set; }

        /// <summary>
        /// 请求头
        /// </summary>
        string KeyWords { get; set; }

        /// <summary>
        /// 获取请求体Xml
        /// </summary>
        /// <returns></returns>
        string GetParamXml();
    }
}
