/*
 * Wraps an address update response: a success flag, error details, and a result with a message and
 * order number.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class UpdateAddressResult
    {
        public AddressResponse response { get; set; }
    }

    public class AddressResponse
    {
        /// <summary>
        /// errorCode is an int here but a string in AliResult.
        /// </summary>
        public int errorCode { get; set; }
        public string errorMsg { get; set; }
        public AddResult result { get; set; }
        public bool success { get; set; }
    }

    public class AddResult
    {
        public string msg { get; set; }
        public string order_sn { get; set; }
    }
}
