// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api
{
    /// <summary>
    /// A LINK message whose reply is parsed into <typeparamref name="T"/>. The request object itself,
    /// as JSON, is the message content.
    /// </summary>
    public interface IPacRequest<T> where T : PacResponse
    {
        /// <summary>The message type (msg_type), e.g. TMS_WAYBILL_GET.</summary>
        string GetApi();
    }
}
