namespace ZENRIREN.DoMain.Model.KuaiDiNiao
{
    /// <summary>
    /// 快递鸟请求请求。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IKuaiDiNiaoRequest<T> where T : KuaiDiNiaoResponse
    {
        /// <summary>
        /// 快递鸟Api名称。
        /// </summary>
        string ApiName { get; }

        /// <summary>
        /// 快递鸟请求类型。
        /// </summary>
        string RequestType { get; }

        /// <summary>
        /// 获得快递鸟请求参数Json格式。
        /// </summary>
        /// <returns></returns>
        string GetParamJson();
    }
}
