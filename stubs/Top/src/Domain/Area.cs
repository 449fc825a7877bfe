// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// An area (taobao.areas.get): its id, level (type), name, parent and zip code.
    /// </summary>
    public class Area
    {
        public long Id { get; set; }

        public long Type { get; set; }

        public string Name { get; set; }

        public long ParentId { get; set; }

        public string Zip { get; set; }
    }
}
