// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A seller address (taobao.logistics.address.search); country is the district.
    /// </summary>
    public class AddressResult
    {
        public long ContactId { get; set; }

        public string ContactName { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string Country { get; set; }

        public string Addr { get; set; }

        public string ZipCode { get; set; }

        public string Phone { get; set; }

        public string MobilePhone { get; set; }
    }
}
