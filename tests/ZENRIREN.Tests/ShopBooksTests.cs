/*
 * Exercises the database-backed books through ShopService and LogisticsService: the address
 * library, product positions and logistics companies. Each test adds a record, finds it, changes
 * it and removes it. It checks both successful results and refused ones, such as a duplicate add
 * or a change to a removed row.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The shop's local books: sender address library (J02), product positions (J11) and logistics
    /// companies (J12), through the services BootStrapper joins.
    /// </summary>
    [Collection("ppserver")]
    public class ShopBooksTests
    {
        /// <summary>
        /// Every test here reads and writes the database, so the dependencies are wired and the
        /// schema is brought up to date before each test.
        /// </summary>
        public ShopBooksTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
        }

        [Fact]
        public void AddressLibrary_IsStoredFoundByShopAndIdMovedAndRemoved()
        {
            var service = ObjectFactory.GetInstance<ShopService>();
            // The fixed Id 9101 is how the record is found, checked, updated and removed. Phone is
            // left unset.
            var address = new AddressLibrary { Id = 9101, ShopId = 51, Name = "王五", Mobile = "13700000000", State = "上海", City = "上海市", District = "浦东新区", AddressDetail = "世纪大道1号", FullJdAreaId = "2-2813-51976", IsDefault = true };

            // Exists reports absence as a failed result, not as false data.
            Assert.False(service.ExistsAddressLibraryByShop(9101).IsSuccess);
            Assert.True(service.AddAddressLibraryByShop(address).IsSuccess);
            // A second add with the same Id is refused.
            Assert.False(service.AddAddressLibraryByShop(address).IsSuccess);
            Assert.True(service.ExistsAddressLibraryByShop(9101).IsSuccess);
            var stored = service.GetAddressLibrarysByShop(51).Data.Single();
            // The unset Phone comes back as an empty string, not null.
            Assert.Equal(new object[] { "王五", "13700000000", "", "上海", "上海市", "浦东新区", "世纪大道1号", "2-2813-51976", true },
                new object[] { stored.Name, stored.Mobile, stored.Phone, stored.State, stored.City, stored.District, stored.AddressDetail, stored.FullJdAreaId, stored.IsDefault });

            // Changing ShopId moves the address to another shop. The old shop's list then comes
            // back empty.
            address.ShopId = 52;
            address.AddressDetail = "世纪大道2号";
            Assert.True(service.UpdateAddressLibraryByShop(address).IsSuccess);
            Assert.Empty(service.GetAddressLibrarysByShop(51).Data);
            Assert.Equal("世纪大道2号", service.GetAddressLibraryByTemplate(9101).Data.AddressDetail);
            Assert.Contains(service.GetAddressLibrarys().Data, a => a.Id == 9101 && a.ShopId == 52);

            Assert.True(service.RemoveAddressLibraryByShop(address).IsSuccess);
            var missing = service.GetAddressLibraryByTemplate(9101);
            Assert.False(missing.IsSuccess);
            Assert.Equal("未查到该编号地址信息", missing.Message);
            // Once the row is removed, an update finds nothing and fails.
            Assert.False(service.UpdateAddressLibraryByShop(address).IsSuccess);
        }

        [Fact]
        public void ProductPositions_ResetReplacesTheWholeList_AndAreFoundByBn()
        {
            var service = ObjectFactory.GetInstance<ShopService>();
            // The first reset stores BN-OLD so the second reset can be shown to drop it.
            Assert.True(service.Reset(new List<ProductPosInfo> { new ProductPosInfo { BN = "BN-OLD", Pos = "Z-9" } }).IsSuccess);

            Assert.True(service.Reset(new List<ProductPosInfo> { new ProductPosInfo { BN = "BN-1", Pos = "A-01" }, new ProductPosInfo { BN = "BN-2", Pos = "B-02" } }).IsSuccess);

            // The list is sorted before comparing because the stored order is not part of the
            // check.
            Assert.Equal(new[] { "BN-1:A-01", "BN-2:B-02" }, service.GetProductPosInfos().Data.Select(p => p.BN + ":" + p.Pos).OrderBy(s => s).ToArray());
            Assert.Equal("B-02", service.GetProductPosInfo("BN-2").Data.Pos);
            // BN-OLD was in the list before the last reset, so finding nothing proves the reset
            // replaced the list rather than appending to it.
            var missing = service.GetProductPosInfo("BN-OLD");
            Assert.False(missing.IsSuccess);
            Assert.Equal("未找到商品信息", missing.Message);
        }

        [Fact]
        public void Logistics_IsStoredFoundByCodeRenamedAndRemovedByCode()
        {
            var service = ObjectFactory.GetInstance<LogisticsService>();
            // Id starts unset, and Add fills it in.
            var logistics = new Logistics { Name = "测试快递", Code = "TESTEXP", RegDlyNo = "^T\\d{10}$", IsEnable = true, IsDzEnable = true, IsPtEnable = false };

            Assert.True(service.Add(logistics).IsSuccess);
            Assert.True(logistics.Id > 0);
            var stored = service.GetLogisticsForCode("TESTEXP").Data;
            Assert.Equal(new object[] { logistics.Id, "测试快递", "^T\\d{10}$", true, true, false },
                new object[] { stored.Id, stored.Name, stored.RegDlyNo, stored.IsEnable, stored.IsDzEnable, stored.IsPtEnable });

            logistics.Name = "测试快递二";
            logistics.Code = "TESTEXP2";
            logistics.IsEnable = false;
            // UpdateCode finds the row by Id, so the code itself can change from TESTEXP to
            // TESTEXP2.
            Assert.True(service.UpdateCode(logistics).IsSuccess);
            // Looking up a code that no longer exists succeeds with null Data rather than failing.
            Assert.Null(service.GetLogisticsForCode("TESTEXP").Data);
            stored = service.GetLogistics().Data.Single(l => l.Id == logistics.Id);
            Assert.Equal("测试快递二", stored.Name);
            Assert.False(stored.IsEnable); // UpdateCode writes the enable flags too

            Assert.True(service.Remove(logistics).IsSuccess);
            Assert.Null(service.GetLogisticsForCode("TESTEXP2").Data);
            // Removing an already removed row fails.
            Assert.False(service.Remove(logistics).IsSuccess);
        }
    }
}
