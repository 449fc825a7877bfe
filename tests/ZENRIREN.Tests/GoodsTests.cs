/*
 * Adds goods rows through GoodsService, reads them back, changes them and removes them, checking
 * each result's IsSuccess, Message and Data. The constructor wires the dependencies and brings the
 * shared database up to date before every test. Each test adds its rows through Add, then runs a
 * series of service calls in which later steps depend on what earlier ones stored. Tests sit in
 * the "ppserver" collection, so xUnit runs them one at a time, and each uses its own shop idents
 * and item codes so that counts and lookups see only its own rows.
 */
using System;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The local goods catalogue and its images (J10), through GoodsService as BootStrapper joins it.
    /// </summary>
    [Collection("ppserver")]
    public class GoodsTests
    {
        readonly GoodsService _service;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test;
        /// Db.EnsureUpToDate rebuilds the database only on its first call, because it sets a ready
        /// flag.
        /// </summary>
        public GoodsTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
            _service = ObjectFactory.GetInstance<GoodsService>();
        }

        /// <summary>
        /// Sets every field that a later read-back compares, using one fixed timestamp so Created
        /// can be matched exactly. It asserts that the service filled goods.Id, because updates,
        /// removals and the id lists passed later all rely on it.
        /// </summary>
        Goods Add(string shopIdent, string itemCode, string shortName)
        {
            var time = new DateTime(2018, 8, 8, 8, 8, 8);
            var goods = new Goods { ShopIdent = shopIdent, ItemCode = itemCode, SellCode = "SC-" + itemCode, ShortName = shortName, OriginalName = "原名" + shortName, Price = 12.5, StockNum = 9, ShopId = 61, Created = time, Modified = time, OnlineTime = time, OfflineTime = time };
            var added = _service.AddGoods(goods);
            Assert.True(added.IsSuccess, added.Message);
            Assert.True(goods.Id > 0);
            return goods;
        }

        [Fact]
        public void Goods_WithItsImages_IsStoredFoundUpdatedAndRemoved()
        {
            var goods = Add("goods-shop", "61001", "短名");
            // A second AddImage with the same ImageId and WareId reports an update, not a new row:
            // the later reads find a single image carrying the second URL and index 1.
            Assert.Equal("添加成功", _service.AddImage(new Image { ImageId = 1, WareId = 61001, ImageUrl = "http://img/1.jpg", ColorId = "red", ImageIndex = 0 }).Message);
            Assert.Equal("更新成功", _service.AddImage(new Image { ImageId = 1, WareId = 61001, ImageUrl = "http://img/1b.jpg", ColorId = "red", ImageIndex = 1 }).Message);

            Assert.True(_service.Exists("goods-shop", "61001").IsSuccess);
            Assert.False(_service.Exists("goods-shop", "61999").IsSuccess);
            var stored = _service.GetGoodsByItemCode("61001", "goods-shop").Data;
            // The elements are compared with Equals one by one, so each expected value must have
            // the stored property's exact type. StockNum comes back as a long, hence 9L.
            Assert.Equal(new object[] { goods.Id, "SC-61001", "短名", 12.5, 9L, 61, new DateTime(2018, 8, 8, 8, 8, 8) },
                new object[] { stored.Id, stored.SellCode, stored.ShortName, stored.Price, stored.StockNum, stored.ShopId, stored.Created });
            Assert.Equal("http://img/1b.jpg", stored.Images.Single().ImageUrl);
            Assert.Equal(1, _service.GetImage(1, 61001).Data.ImageIndex);

            goods.ShortName = "新短名";
            goods.Price = 20;
            Assert.True(_service.UpdateGoods(goods).IsSuccess);
            stored = _service.GetGoodsByIdent("goods-shop").Data.Single();
            Assert.Equal("新短名", stored.ShortName);
            Assert.Equal(20, stored.Price);

            // The image goes first, then the goods row. The final RemoveGoods on the same object
            // fails because no row matches any more.
            Assert.True(_service.RemoveImage(1, 61001).IsSuccess);
            Assert.False(_service.GetImage(1, 61001).IsSuccess);
            Assert.Empty(_service.GetImages(61001).Data);
            Assert.True(_service.RemoveGoods(goods).IsSuccess);
            Assert.Null(_service.GetGoodsByItemCode("61001", "goods-shop").Data);
            Assert.False(_service.RemoveGoods(goods).IsSuccess);
        }

        [Fact]
        public void GoodsSearch_FiltersPagesAndCounts_AndMarksOrRemovesByIdList()
        {
            var a = Add("goods-page", "62001", "甲");
            var b = Add("goods-page", "62002", "乙");
            var c = Add("goods-page", "62003", "丙");
            Add("goods-other", "62004", "丁");

            // These calls take a raw SQL fragment, with or without a leading "where", that may
            // carry "order by" and "limit". Here "limit 1,1" skips one row and takes one, so
            // ordering by Id yields the second goods added, 乙.
            Assert.Equal(3, _service.GetGoodesCount("ShopIdent='goods-page'").Data);
            Assert.Equal(new[] { "乙" }, _service.GetGoodes("ShopIdent='goods-page' order by Id limit 1,1").Data.Select(g => g.ShortName));
            Assert.Equal(new[] { "丙" }, _service.GetGoodes("where ShopIdent='goods-page' and ShortName='丙'").Data.Select(g => g.ShortName));
            Assert.Contains(_service.GetAllGoods().Data, g => g.ItemCode == "62004");

            // UpdateIsDelete takes a plain comma-separated id list, while the RemoveGoods overload
            // below takes ids wrapped in quotes.
            Assert.True(_service.UpdateIsDelete(a.Id + "," + b.Id, true).IsSuccess);
            Assert.Equal(2, _service.GetGoodesCount("ShopIdent='goods-page' and IsDelete=1").Data);
            Assert.True(_service.GetGoodsByItemCode("62001", "goods-page").Data.IsDelete);

            Assert.True(_service.RemoveGoods("'" + a.Id + "','" + c.Id + "'").IsSuccess);
            // After a and c are removed, b is still returned even though it is flagged as deleted,
            // so GetGoodsByIdent does not filter on IsDelete.
            Assert.Equal(new[] { "62002" }, _service.GetGoodsByIdent("goods-page").Data.Select(g => g.ItemCode));
        }
    }
}
