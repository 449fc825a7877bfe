// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api
{
    /// <summary>
    /// A TOP API request whose reply is parsed into <typeparamref name="T"/>.
    /// </summary>
    public interface ITopRequest<T> where T : TopResponse
    {
        /// <summary>The API name, e.g. taobao.trade.fullinfo.get.</summary>
        string GetApiName();

        /// <summary>The application parameters of the call, by their wire names.</summary>
        IDictionary<string, string> GetParameters();

        /// <summary>Checks the request before it is sent.</summary>
        void Validate();
    }
}
