// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// The receiver of a dealer order; address is the street part.
    /// </summary>
    public class Receiver
    {
        public string Name { get; set; }

        public string MobilePhone { get; set; }

        public string Phone { get; set; }

        public string State { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Address { get; set; }

        public string CardId { get; set; }
    }
}
