/*
 * Gives each ShopType a display name and the numeric or string codes that different outside
 * interfaces expect. ShopTypes builds a list of ten selectable platforms once, labels each one
 * through ConvertType, and then returns that same cached collection on every read. The Convert
 * methods are independent switch tables. Each sends unlisted types to a catch-all value (OTHERS,
 * "54", 100 or an empty name), so a new ShopType member needs a case in every table that should
 * recognise it.
 */
using System;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Model.Enum
{
    /// <summary>
    /// Pairs a ShopType with its display name for use in lists; ShopTypes fills both from the same
    /// enum value.
    /// </summary>
    public class ShopTypeModel
    {
        public ShopType ShopType { get; set; }
        public string ShopTypeName { get; set; }
    }
    public static class ShopHelper
    {
        /// <summary>
        /// Backing cache for ShopTypes; it is null until the first read builds it and is never
        /// reset afterwards.
        /// </summary>
        private static ObservableCollection<ShopTypeModel> _shopTypes;

        /// <summary>
        /// Returns one shared ObservableCollection, so items any caller adds or removes are seen by
        /// every other caller and by anything bound to it. Only ten types are listed; DY, TBFX, KS
        /// and other types that ConvertType can name are not included here.
        /// </summary>
        public static ObservableCollection<ShopTypeModel> ShopTypes
        {
            get
            {
                // Every read after the first returns the instance built on that first read.
                if (_shopTypes != null)
                {
                    return _shopTypes;
                }
                // Labels come from ConvertType, so changing a name there changes this list too;
                // the list order is the order written here.
                _shopTypes = new ObservableCollection<ShopTypeModel>()
                {
                   new ShopTypeModel()
                   {
                       ShopType = ShopType.TB,
                       ShopTypeName = ConvertType(ShopType.TB)
                   },
                     new ShopTypeModel()
                   {
                       ShopType = ShopType.JD,
                       ShopTypeName = ConvertType(ShopType.JD)
                   },
                      new ShopTypeModel()
                   {
                       ShopType = ShopType.MGJ,
                       ShopTypeName = ConvertType(ShopType.MGJ)
                   },
                          new ShopTypeModel()
                   {
                       ShopType = ShopType.PDD,
                       ShopTypeName = ConvertType(ShopType.PDD)
                   },
                           new ShopTypeModel()
                   {
                       ShopType = ShopType.Z800,
                       ShopTypeName = ConvertType(ShopType.Z800)
                   },
                            new ShopTypeModel()
                   {
                       ShopType = ShopType.YZ,
                       ShopTypeName = ConvertType(ShopType.YZ)
                   },
                             new ShopTypeModel()
                   {
                       ShopType = ShopType.A1688,
                       ShopTypeName = ConvertType(ShopType.A1688)
                   },
                              new ShopTypeModel()
                   {
                       ShopType = ShopType.CaiNiao,
                       ShopTypeName = ConvertType(ShopType.CaiNiao)
                   },
                               new ShopTypeModel()
                   {
                       ShopType = ShopType.A1688C2M,
                       ShopTypeName = ConvertType(ShopType.A1688C2M)
                   },
                               new ShopTypeModel()
                   {
                       ShopType = ShopType.FXW,
                       ShopTypeName = ConvertType(ShopType.FXW)
                   }
                };
                return _shopTypes;
            }
        }

        /// <summary>
        /// 店铺平台编码转换
        /// </summary>
        /// <param name="shopType"></param>
        /// <returns></returns>
        public static string ConvertShopTypeCode(this ShopType shopType)
        {
            // Extension method: TB and MGJ use their own enum names as the code and A1688 maps to
            // "1688". Every other type, JD included, becomes "OTHERS"; for example
            // ShopType.MGJ.ConvertShopTypeCode() returns "MGJ".
            switch (shopType)
            {
                case ShopType.TB:
                case ShopType.MGJ:
                    return shopType.ToString();
                case ShopType.A1688:
                    return "1688";
                default:
                    return ShopType.OTHERS.ToString();
            }
        }

        /// <summary>
        /// 抖音店铺平台编码转换
        /// </summary>
        /// <param name="shopType"></param>
        /// <returns></returns>
        public static string ConvertShopTypeForDouYin(ShopType shopType)
        {
            // TB and TBFX share the code "3"; any type without a case, including values outside
            // the enum, gets "54".
            switch (shopType)
            {
                case ShopType.DY: return "1";
                case ShopType.JD: return "5";
                case ShopType.TB:
                case ShopType.TBFX: return "3";
                case ShopType.A1688: return "25";
                case ShopType.PDD: return "27";
                default: return "54";//无法识别
            }
        }

        /// <summary>
        /// Maps JD to 1, TB and TBFX both to 0, PDD to 7 and anything else to 100. These numbers
        /// differ from ConvertShopType, where PDD is 6, so the two tables cannot be swapped for
        /// each other.
        /// </summary>
        public static int ConvertShopTypeForGmv(ShopType shopType)
        {
            switch (shopType)
            {
                case ShopType.JD:
                    return 1;

                case ShopType.TB:
                case ShopType.TBFX:
                    return 0;

                case ShopType.PDD:
                    return 7;

                default:
                    return 100;
            }
        }
        /// <summary>
        /// 店铺平台编码转换
        /// </summary>
        /// <param name="shopType"></param>
        /// <returns></returns>
        public static int ConvertShopType(this ShopType shopType)
        {
            // Extension method that gives each listed platform its own integer. TB is 0, so a zero
            // result is a real code and does not mean missing. Unlisted types such as DY or FXW
            // give 100, the same fallback as ConvertShopTypeForGmv.
            switch (shopType)
            {
                case ShopType.JD:
                    return 1;
                case ShopType.CaiNiao:
                    return 12;
                case ShopType.TB:
                    return 0;
                case ShopType.TBFX:
                    return 10;
                case ShopType.MGJ:
                    return 2;
                case ShopType.PDD:
                    return 6;
                case ShopType.Z800:
                    return 7;
                case ShopType.YZ:
                    return 8;
                case ShopType.A1688:
                    return 9;
                case ShopType.A1688C2M:
                    return 11;
                default:
                    return 100;
            }
        }

        public static string ConvertShopTypeForSmart(ShopType shopType)
        {
            // Only JD and TB get their own codes; PDD, TBFX and every other type return "OTHERS".
            switch (shopType)
            {
                case ShopType.JD:
                    return "JD";
                case ShopType.TB:
                    return "TB";

                case ShopType.PDD:
                case ShopType.TBFX:
                    return "OTHERS";
                default:
                    return "OTHERS";
            }
        }

        /// <summary>
        /// Produces the display label for a ShopType; a value with no case, such as OTHERS, keeps
        /// the initial empty string.
        /// </summary>
        public static string ConvertType(ShopType shopType)
        {
            string str = "";
            switch (shopType)
            {
                case ShopType.JD:
                    str = "京东";
                    break;

                case ShopType.CaiNiao:
                    str = "菜鸟";
                    break;

                case ShopType.TB:
                    str = "淘宝";
                    break;

                case ShopType.TBFX:
                    str = "淘宝分销";
                    break;

                case ShopType.MGJ:
                    str = "蘑菇街";
                    break;

                case ShopType.PDD:
                    str = "拼多多";
                    break;

                case ShopType.Z800:
                    str = "折800";
                    break;

                case ShopType.YZ:
                    str = "有赞";
                    break;

                case ShopType.A1688:
                    str = "1688";
                    break;

                case ShopType.A1688C2M:
                    str = "淘工厂";
                    break;

                case ShopType.FXW:
                    str = "分销王";
                    break;
                case ShopType.ECSHOP:
                    str = "EcShop";
                    break;

                case ShopType.DY:
                    str = "抖音";
                    break;
                case ShopType.CUSTOMER:
                    str = "用户自定义";
                    break;
                case ShopType.YL:
                    str = "有量";
                    break;
                case ShopType.YUNMALL:
                    str = "云Mall";
                    break;
                case ShopType.TEMU:
                    str = "拼多多跨境";
                    break;
                case ShopType.KS:
                    str = "快手";
                    break;
            }
            return str;
        }
    }
}
