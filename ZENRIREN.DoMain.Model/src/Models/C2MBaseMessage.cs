/*
 * Holds the error message, exception text, error code and request id of a response.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class C2MBaseMessage
    {
        public string error_message { set; get; }

        public string exception { set; get; }

        public string error_code { set; get; }

        public string request_id { set; get; }
    }
}
