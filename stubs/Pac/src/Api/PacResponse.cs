// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api
{
    /// <summary>
    /// Base of the LINK replies (JSON members success, errorCode, errorMsg).
    /// </summary>
    public abstract class PacResponse
    {
        public bool? Success { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMsg { get; set; }
    }
}
