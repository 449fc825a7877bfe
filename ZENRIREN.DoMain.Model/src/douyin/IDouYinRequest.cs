using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 抖音请求。
    /// </summary>
    public interface IDouYinRequest
    {
        /// <summary>
        /// 请求参数。
        /// </summary>
        SortedDictionary<string, string> Dic { get; set; }

        /// <summary>
        /// 请求方法。
        /// </summary>
        string Method { get; }
        /// <summary>
        /// AccessToken。
        /// </summary>
        string AccessToken { get; set; }

        /// <summary>
        /// Api名称。
        /// </summary>
        string ApiName { get; }

        /// <summary>
        /// 获得请求参数。
        /// </summary>
        /// <returns></returns>
        string GetParamJson();
    }
}
