/*
 * Checks the local region tables of the four region services: add, duplicate refusal, update,
 * existence and listing by level. The tables are shared, so assertions pick rows by id, and rows
 * already present in them do not disturb the checks.
 */
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The local region tables (J13): Taobao, PDD, Douyin and JD, each through its own service as
    /// BootStrapper joins it.
    /// </summary>
    [Collection("ppserver")]
    public class RegionTests
    {
        /// <summary>
        /// Each test instance configures the container and brings the database schema up to date
        /// before any service is resolved.
        /// </summary>
        public RegionTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
        }

        [Fact]
        public void TaobaoAndPddRegions_AreStoredListedByLevelAndUpdated_OneRowPerId()
        {
            var taobao = ObjectFactory.GetInstance<RegionService>();
            Assert.True(taobao.AddRegion(new Region { RegionId = 990001, Type = 2, Name = "淘省", ParentId = 1 }).IsSuccess);
            // Adding a region id that already exists is refused, even with a different name.
            Assert.False(taobao.AddRegion(new Region { RegionId = 990001, Type = 2, Name = "重复", ParentId = 1 }).IsSuccess);
            Assert.True(taobao.UpdateRegion(new Region { RegionId = 990001, Type = 2, Name = "淘省改", ParentId = 2, ZipCode = "100000" }).IsSuccess);
            // Updating an id that was never added is refused.
            Assert.False(taobao.UpdateRegion(new Region { RegionId = 990099, Type = 2, Name = "无", ParentId = 1 }).IsSuccess);
            Assert.True(taobao.ExistsRegion(990001).IsSuccess);
            Assert.False(taobao.ExistsRegion(990099).IsSuccess);
            // GetRegions(level) filters on Type, so the row shows up at level 2 with the updated
            // name, parent and zip code, and not at level 3.
            var region = taobao.GetRegions(2).Data.Single(r => r.RegionId == 990001);
            Assert.Equal(new object[] { "淘省改", 2L, "100000" }, new object[] { region.Name, region.ParentId, region.ZipCode });
            Assert.DoesNotContain(taobao.GetRegions(3).Data, r => r.RegionId == 990001);
            Assert.Contains(taobao.GetRegions().Data, r => r.RegionId == 990001);

            var pdd = ObjectFactory.GetInstance<PddRegionService>();
            Assert.True(pdd.AddRegion(new PddRegion { RegionId = 990002, Type = 4, Name = "拼镇", ParentId = 5 }).IsSuccess);
            Assert.False(pdd.AddRegion(new PddRegion { RegionId = 990002, Type = 4, Name = "重复", ParentId = 5 }).IsSuccess);
            Assert.True(pdd.UpdateRegion(new PddRegion { RegionId = 990002, Type = 4, Name = "拼镇改", ParentId = 6 }).IsSuccess);
            Assert.True(pdd.ExistsRegion(990002).IsSuccess);
            var town = pdd.GetRegions(4).Data.Single(r => r.RegionId == 990002);
            // The PDD region was added and updated without a zip code, so ZipCode reads back as an
            // empty string.
            Assert.Equal(new object[] { "拼镇改", 6L, "" }, new object[] { town.Name, town.ParentId, town.ZipCode });
            Assert.Contains(pdd.GetRegions().Data, r => r.RegionId == 990002);
        }

        [Fact]
        public void DouyinRegions_AreKeyedOnRegionAndParent_AndTheFullListLeavesOutLevelFour()
        {
            var service = ObjectFactory.GetInstance<DyRegionService>();
            Assert.True(service.AddRegion(new DyRegion { RegionId = 990011, Type = 3, Name = "抖区", ParentId = 7 }).IsSuccess);
            Assert.True(service.AddRegion(new DyRegion { RegionId = 990012, Type = 4, Name = "抖街道", ParentId = 990011 }).IsSuccess);

            // Douyin rows are found by region and parent together: the same region id with parent
            // 8 does not exist.
            Assert.True(service.ExistsRegion(990011, 7).IsSuccess);
            Assert.False(service.ExistsRegion(990011, 8).IsSuccess);
            // An update that changes the parent is refused, because no row has region 990011 with
            // parent 8.
            Assert.False(service.UpdateRegion(new DyRegion { RegionId = 990011, Type = 3, Name = "换父", ParentId = 8 }).IsSuccess);
            Assert.True(service.UpdateRegion(new DyRegion { RegionId = 990011, Type = 3, Name = "抖区改", ParentId = 7 }).IsSuccess);

            Assert.Equal("抖区改", service.GetRegions(3).Data.Single(r => r.RegionId == 990011).Name);
            Assert.Contains(service.GetRegions(4).Data, r => r.RegionId == 990012);
            // GetRegions() with no level leaves out the type-4 row, even though GetRegions(4)
            // returns it.
            var all = service.GetRegions().Data;
            Assert.Contains(all, r => r.RegionId == 990011);
            Assert.DoesNotContain(all, r => r.RegionId == 990012);
        }

        [Fact]
        public void JdAreas_AreStoredListedByLevelAndUpdated_OneRowPerId()
        {
            var service = ObjectFactory.GetInstance<JdAreasService>();
            Assert.False(service.ExistsAreas(990021).IsSuccess);
            // ExistsAreas is false before the add; afterwards a second add with the same AreaId is
            // refused.
            Assert.True(service.AddAreas(new JdAreas { AreaId = 990021, Status = 1, AreaName = "京市", Level = 2, ParentId = 1 }).IsSuccess);
            Assert.False(service.AddAreas(new JdAreas { AreaId = 990021, Status = 1, AreaName = "重复", Level = 2, ParentId = 1 }).IsSuccess);
            Assert.True(service.UpdateAreas(new JdAreas { AreaId = 990021, Status = 0, AreaName = "京市改", Level = 2, ParentId = 3 }).IsSuccess);

            Assert.True(service.ExistsAreas(990021).IsSuccess);
            var area = service.GetJdAreas(2).Data.Single(a => a.AreaId == 990021);
            // The update changed the name, set Status to 0 and moved the parent to 3;
            // GetJdAreas(2) filters on Level.
            Assert.Equal(new object[] { "京市改", 0, 3 }, new object[] { area.AreaName, area.Status, area.ParentId });
            Assert.DoesNotContain(service.GetJdAreas(3).Data, a => a.AreaId == 990021);
            Assert.Contains(service.GetJdAreas().Data, a => a.AreaId == 990021);
        }
    }
}
