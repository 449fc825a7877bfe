using System;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace LocalJobs
{
    /// <summary>
    /// Example: starts the way the program does (BootStrapper), takes ShopService from the container,
    /// adds a shop to the ppserver database and lists the shops stored there.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            BootStrapper.ConfigureDependencies();
            var shopService = ObjectFactory.GetInstance<ShopService>();

            var shop = new BaseShop
            {
                ShopType = ShopType.TB,
                ShopIdent = args.Length > 0 ? args[0] : "example-shop",
                ShopName = "示例店铺",
                IsEnable = true,
                CreateDate = DateTime.Now,
                LastModifyDate = DateTime.Now,
                LastDownTradeDate = DateTime.Now,
                OverdueDate = DateTime.Now.AddYears(1)
            };
            // The same shop is added once: a second run finds it and only lists.
            var exists = shopService.ExisteShop(shop.ShopIdent, shop.ShopType);
            if (!exists.IsSuccess)
            {
                Console.WriteLine("ExisteShop: {0}", exists.Message);
                return 1;
            }
            if (exists.Data)
            {
                Console.WriteLine("AddShop: {0} is already stored", shop.ShopIdent);
            }
            else
            {
                var added = shopService.AddShop(shop);
                Console.WriteLine("AddShop: {0} {1}, ShopId={2}", added.IsSuccess, added.Message, shop.ShopId);
                if (!added.IsSuccess || !added.Data) return 1;
            }

            var shops = shopService.GetShops();
            if (!shops.IsSuccess)
            {
                Console.WriteLine("GetShops: {0}", shops.Message);
                return 1;
            }
            foreach (var s in shops.Data)
                Console.WriteLine("{0}\t{1}\t{2}\t{3}\tenabled={4}", s.ShopId, s.ShopType, s.ShopIdent, s.ShopName, s.IsEnable);
            return 0;
        }
    }
}
