// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using JdSdk.Response.Address;

namespace JdSdk.Request.Address
{
    public class AreaProvinceGetRequest : JdRequest<AreaProvinceGetResponse>
    {
        public AreaProvinceGetRequest() : base("jingdong.area.province.get") { }
    }

    public class AreaCityGetRequest : JdRequest<AreaCityGetResponse>
    {
        public AreaCityGetRequest() : base("jingdong.area.city.get") { }

        public long ParentId { get; set; }
    }

    public class AreaCountyGetRequest : JdRequest<AreaCountyGetResponse>
    {
        public AreaCountyGetRequest() : base("jingdong.area.county.get") { }

        public long ParentId { get; set; }
    }
}

namespace JdSdk.Response.Address
{
    /// <summary>One region as JD returns it.</summary>
    public class Area
    {
        public int AreaId { get; set; }

        public string AreaName { get; set; }

        /// <summary>1 province, 2 city, 3 county, 4 town.</summary>
        public int Level { get; set; }

        public int ParentId { get; set; }

        /// <summary>1 a valid address, 0 not.</summary>
        public int Status { get; set; }
    }

    public class AreaProvinceGetResponse : JdResponse
    {
        public List<Area> ProvinceAreas { get; set; }
    }

    public class AreaCityGetResponse : JdResponse
    {
        public List<Area> cityAreas { get; set; }
    }

    public class AreaCountyGetResponse : JdResponse
    {
        public List<Area> CountyAreas { get; set; }
    }
}
