// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// The receiver of a dealer order.
    /// </summary>
    public class Receiver
    {
        public string Name { get; set; }

        public string MobilePhone { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string CardId { get; set; }
    }
}
