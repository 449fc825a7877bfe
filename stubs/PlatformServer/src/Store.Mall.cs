// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The data of the mall platforms (MallHandler for 云仓 YunMall, MallMatrixHandler for the
    /// ShopEx-matrix ECShop trades, MallYLHandler for YL 微店网). Seeded from the data folder, each
    /// file a JSON array:
    /// mall_apps.json      [{app_key, app_secret, saas_ids: [..]}]: the YunMall apps whose calls
    ///                     are accepted, and the shops (saasId) each is authorised for.
    /// mall_orders.json    YunMall orders (orderInfo with saasId naming the shop, orderNo,
    ///                     orderStatus WAIT_DELIVERY/WAIT_SIGN..., updateTime; userInfo, goodsInfos,
    ///                     addressInfo with the receiver in plain, which replies carry encrypted).
    /// matrix_trades.json  ECShop trades as the matrix gives them (tid, status, created ...), each
    ///                     with to_node_id and from_type.
    /// yl_shops.json       [{client_id, client_secret}]: the YL apps the sealed client_key names.
    /// yl_trades.json      YL trades (tid, status, created ...), each with client_id.
    /// </summary>
    public partial class Store
    {
        private MallState _mall;

        public MallState Mall
        {
            get
            {
                return _mall ?? (_mall = new MallState
                {
                    Apps = Read<JObject>(DataDir, "mall_apps.json"),
                    Orders = Read<JObject>(DataDir, "mall_orders.json"),
                    MatrixTrades = Read<JObject>(DataDir, "matrix_trades.json"),
                    YLShops = Read<JObject>(DataDir, "yl_shops.json"),
                    YLTrades = Read<JObject>(DataDir, "yl_trades.json")
                });
            }
        }
    }

    public class MallState
    {
        public List<JObject> Apps { get; set; }
        public List<JObject> Orders { get; set; }
        public List<JObject> MatrixTrades { get; set; }
        public List<JObject> YLShops { get; set; }
        public List<JObject> YLTrades { get; set; }
    }
}
