// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api
{
    /// <summary>
    /// A TOP client: sends a request to the gateway and returns its typed reply.
    /// </summary>
    public interface ITopClient
    {
        T Execute<T>(ITopRequest<T> request) where T : TopResponse;

        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }
}
