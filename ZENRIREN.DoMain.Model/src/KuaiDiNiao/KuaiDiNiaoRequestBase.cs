using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.KuaiDiNiao
{
    /// <summary>
    /// 快递鸟请求基类: the request data is the JSON of the parameters each request adds.
    /// </summary>
    public abstract class KuaiDiNiaoRequestBase<TResponse> : IKuaiDiNiaoRequest<TResponse> where TResponse : KuaiDiNiaoResponse
    {
        public abstract string ApiName { get; }

        public abstract string RequestType { get; }

        protected abstract void PrepareParam(IDictionary<string, object> paramters);

        public string GetParamJson()
        {
            var paramters = new Dictionary<string, object>();
            PrepareParam(paramters);
            return JsonConvert.SerializeObject(paramters);
        }
    }

    /// <summary>
    /// 快递鸟响应基类
    /// </summary>
    public abstract class KuaiDiNiaoResponse
    {
    }

    public class KuaiDiNiaoRegistResponse : KuaiDiNiaoResponse
    {
    }
}
