// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.LPC_PACK_SUB
{
    /// <summary>
    /// An address of LPC_PACK_SUB.
    /// </summary>
    public class Address
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string street { get; set; }

        public string address { get; set; }
    }
}
