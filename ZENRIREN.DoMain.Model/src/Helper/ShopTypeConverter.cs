/*
 * Maps Enum.ShopType values to strings. ConverterShopType gives a Chinese display label for five
 * known values and falls back to the enum name, while ConverterSalePlatform picks one of three
 * fixed codes.
 */
using System;

namespace ZENRIREN.DoMain.Model.Helper
{
    public class ShopTypeConverter
    {
        public static string ConverterShopType(Enum.ShopType shopType)
        {
            switch (shopType)
            {
                case Enum.ShopType.JD:
                    return "京东";
                case Enum.ShopType.CUSTOMER:
                    return "自定义店铺";
                case Enum.ShopType.CaiNiao:
                    return "菜鸟";
                case Enum.ShopType.TB:
                    return "淘宝";
                case Enum.ShopType.TBFX:
                    return "淘宝分销";
                default:
                    // Any other value falls back to its member name, or to its number if the value
                    // is undefined.
                    return shopType.ToString();
            }
        }
        public static string ConverterSalePlatform(Enum.ShopType shopType)
        {
            // default(Enum.ShopType) is the enum's zero value, and this check runs before the JD
            // check.
            if (shopType == default(Enum.ShopType))
            {
                return "0010002";
            }
            if (shopType == Enum.ShopType.JD)
            {
                return "0010001";
            }
            return "0030001";
        }
    }
}
