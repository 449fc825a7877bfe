using System.Collections.Generic;
using System.Linq;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.Helper
{
    /// <summary>
    /// Courier codes of a print template (Taobao/Cainiao cp codes) turned into the codes and names
    /// each platform uses.
    /// </summary>
    public static class TemplateHelper
    {
        public class LogisticsCompany
        {
            public string code { get; set; }

            public string name { get; set; }
        }

        /// <summary>
        /// Courier codes with their names: the Taobao cp codes, and the partner codes that
        /// ShopService.ConvertYlDly maps some of them to (YD, YZPY, SE).
        /// </summary>
        public static readonly IEnumerable<LogisticsCompany> LogisticsCompanys = new List<LogisticsCompany>
        {
            new LogisticsCompany { code = "SF", name = "顺丰速运" },
            new LogisticsCompany { code = "ZTO", name = "中通快递" },
            new LogisticsCompany { code = "YTO", name = "圆通速递" },
            new LogisticsCompany { code = "STO", name = "申通快递" },
            new LogisticsCompany { code = "YUNDA", name = "韵达快递" },
            new LogisticsCompany { code = "YD", name = "韵达快递" },
            new LogisticsCompany { code = "HTKY", name = "百世快递" },
            new LogisticsCompany { code = "EMS", name = "邮政EMS" },
            new LogisticsCompany { code = "EMSBZ", name = "邮政EMS标准快递" },
            new LogisticsCompany { code = "POSTB", name = "邮政快递包裹" },
            new LogisticsCompany { code = "YZPY", name = "邮政快递包裹" },
            new LogisticsCompany { code = "JD", name = "京东快递" },
            new LogisticsCompany { code = "LE04284890", name = "京东快递" },
            new LogisticsCompany { code = "DBKD", name = "德邦快递" },
            new LogisticsCompany { code = "DBL", name = "德邦物流" },
            new LogisticsCompany { code = "JTSD", name = "极兔速递" },
            new LogisticsCompany { code = "FENGWANG", name = "丰网速运" },
            new LogisticsCompany { code = "CN7000001003751", name = "跨越速运" },
            new LogisticsCompany { code = "ZJS", name = "宅急送" },
            new LogisticsCompany { code = "UC", name = "优速快递" },
            new LogisticsCompany { code = "TTKDEX", name = "天天快递" },
            new LogisticsCompany { code = "ANE", name = "安能物流" },
            new LogisticsCompany { code = "SURE", name = "速尔快递" },
            new LogisticsCompany { code = "SE", name = "速尔快递" },
            new LogisticsCompany { code = "GTO", name = "国通快递" },
            new LogisticsCompany { code = "QFKD", name = "全峰快递" },
            new LogisticsCompany { code = "FAST", name = "快捷快递" },
            new LogisticsCompany { code = "ZYKD", name = "众邮快递" }
        };

        /// <summary>
        /// The courier's name for a cp code; an unknown code is returned as it is.
        /// </summary>
        public static string GetTemplateName(string cpCode)
        {
            var company = LogisticsCompanys.FirstOrDefault(r => r.code == cpCode);
            return company == null ? cpCode : company.name;
        }

        /// <summary>
        /// The reverse of LogisticsHelper.ConvertPddToCpCode; other codes are the same on Pinduoduo.
        /// </summary>
        public static string ConvertPddCpCode(string cpCode)
        {
            switch (cpCode)
            {
                case "POSTB":
                    return "YZXB";
                case "HTKY":
                    return "HT";
                case "TTKDEX":
                    return "TT";
                case "CN7000001003751":
                    return "KYE";
                default:
                    return cpCode;
            }
        }

        /// <summary>
        /// The Douyin company code of the courier (ZTO gives "zhongtong"), found through its Douyin
        /// logistics id; a code without one is returned as it is.
        /// </summary>
        public static string ConvertDouYinCpCode(string cpCode)
        {
            var dyCode = LogisticsHelper.GetCpCodeForDy(LogisticsHelper.GetDouYinLogisticsId(cpCode));
            return string.IsNullOrEmpty(dyCode) ? cpCode : dyCode;
        }

        /// <summary>
        /// Kuaishou uses the letter codes; only the Cainiao numeric codes differ.
        /// </summary>
        public static string ConvertKuaiShouCpCode(string cpCode)
        {
            switch (cpCode)
            {
                case "LE04284890":
                    return "JD";
                case "CN7000001003751":
                    return "KYE";
                default:
                    return cpCode;
            }
        }
    }
}
