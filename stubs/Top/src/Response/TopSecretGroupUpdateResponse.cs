// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.secret.group.update.
    /// </summary>
    public class TopSecretGroupUpdateResponse : TopResponse
    {
    }
}
