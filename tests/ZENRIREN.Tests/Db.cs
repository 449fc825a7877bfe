using System;
using System.Collections.ObjectModel;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The ppserver database for the tests of the repositories and services: rebuilt once per test run from
    /// the base schema and brought up to date by UpdateDB, as a fresh install is.
    /// </summary>
    public static class Db
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3308;Database=ppserver;Uid=root;Pwd=YOUR_PASSWORD;Charset=utf8";
        static bool _ready;
        static int _lastShop = new Random().Next(100000, 900000) * 10;
        static int _lastTrade;

        public static void EnsureUpToDate()
        {
            if (_ready) return;
            UpdateDbTests.ResetDatabase();
            File.Delete(Path.Combine(SystemPathHelper.RootPath, "pp", "settings.ini"));
            UpdateDbTests.RunProgram();
            _ready = true;
        }

        public static object Scalar(string sql, params MySqlParameter[] parameters)
        {
            EnsureUpToDate();
            return MySqlHelper.ExecuteScalar(ConnectionString, sql, parameters);
        }

        /// <summary>A shop id that no other test of this run uses, so each test's trades stay apart.</summary>
        public static int NewShopId() => ++_lastShop;

        /// <summary>
        /// Saves an unshipped trade with one order line in ppserver through the trade repository, as a
        /// download does; change sets the values a test needs before it is saved.
        /// </summary>
        public static Trade SaveTrade(int shopId, string no, ShopType type, Action<Trade> change = null)
        {
            EnsureUpToDate();
            var trade = new Trade
            {
                TradeId = shopId * 1000L + ++_lastTrade % 1000, ShopId = shopId, TradeNo = no, ShopType = type,
                PayTime = DateTime.Now, CreatedTime = DateTime.Now, ComplateTime = DateTime.Now, ConsignTime = DateTime.Now, LastUpdateTime = DateTime.Now,
                ReceiverName = "张三", ReceiverMobile = "13812345678", ReceiverState = "浙江省", ReceiverCity = "杭州市", ReceiverDistrict = "西湖区",
                ReceiverAddress = "文三路1号", ShipStatus = ShipStatusEnum.未发货, TradeStatus = TradeStatus.WaitSellerSendGoods,
                Orders = new ObservableCollection<Order> { new Order { OrderNo = no, ItemName = "杯子", DealCount = 1 } }
            };
            change?.Invoke(trade);
            Assert.True(ObjectFactory.GetInstance<ITradeRepository>().Add(trade));
            return trade;
        }
    }
}
