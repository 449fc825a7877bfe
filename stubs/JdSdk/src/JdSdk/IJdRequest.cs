// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using Newtonsoft.Json;

namespace JdSdk
{
    /// <summary>A JD API call whose reply is parsed into T.</summary>
    public interface IJdRequest<T> where T : JdResponse
    {
        /// <summary>The API method name, for example "jingdong.pop.order.get".</summary>
        string ApiName { get; }

        /// <summary>The business parameters as the JSON sent in 360buy_param_json.</summary>
        string GetParamJson();
    }

    /// <summary>
    /// Base of the request classes: the public properties set on a request are its business
    /// parameters (camel-case names unless a property names its own; unset ones left out).
    /// </summary>
    public abstract class JdRequest<T> : IJdRequest<T> where T : JdResponse
    {
        private readonly string _apiName;

        protected JdRequest(string apiName)
        {
            _apiName = apiName;
        }

        string IJdRequest<T>.ApiName
        {
            get { return _apiName; }
        }

        string IJdRequest<T>.GetParamJson()
        {
            return JsonConvert.SerializeObject(this, JdUtils.ParamJsonSettings);
        }
    }
}
