/*
 * Carries a success flag with an error code and message.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class AliResult
    {
        public bool success { get; set; }

        public string errorCode { get; set; }

        public string errorMsg { get; set; }

    }
}
