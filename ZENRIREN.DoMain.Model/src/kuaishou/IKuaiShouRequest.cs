using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{  /// <summary>
   /// 快手请求。
   /// </summary>
    public interface IKuaiShouRequest
    {
        /// <summary>
        /// Api方法。
        /// </summary>
        string Method { get; }
        /// <summary>
        /// Api名称。
        /// </summary>
        string ApiName { get; }
        /// <summary>
        ///Http方法。POST或GET
        /// </summary>
        string HttpMethod { get; }
        /// <summary>
        /// Api版本。
        /// </summary>
        string Version { get; }
        /// <summary>
        /// token，请先获取token。
        /// </summary>
        string AccessToken { get; }

        /// <summary>
        /// 获得请求参数。
        /// </summary>
        /// <returns></returns>
        IDictionary<string, object> GetParameters();
    }
}
