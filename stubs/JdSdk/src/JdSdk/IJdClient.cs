// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System;

namespace JdSdk
{
    /// <summary>A client of the JD open platform gateway.</summary>
    public interface IJdClient
    {
        /// <summary>
        /// Sends the request signed with the client's app key and secret, on behalf of the shop
        /// whose access token is given (empty for calls that need none), stamped with timestamp.
        /// </summary>
        T Execute<T>(IJdRequest<T> request, string accessToken, DateTime timestamp) where T : JdResponse;
    }
}
