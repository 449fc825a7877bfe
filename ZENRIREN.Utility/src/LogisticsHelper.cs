/*
 * Translates carrier identifiers between several naming schemes: string codes such as "ZTO" or
 * "CN7000001003751", numeric ids used on the Jd, Dy and Pdd sides, and carrier display names. Most
 * conversions are hard-coded switch statements or if-chains. The remaining lookups scan three
 * lists that are deserialized once, at type initialization, from the embedded JSON constants.
 * Callers usually chain the methods, for example turning a Pdd id into a code with GetCpCodeForPdd
 * and then into a Jd or Dy id with GetJdLogisticsId or GetDouYinLogisticsId. Every method is
 * static and keeps no mutable state apart from the public Citys array, so calls may happen in any
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ZENRIREN.Utility
{
    public static class LogisticsHelper
    {
        /// <summary>
        /// Source array for LogisticsInfos, one object per carrier with id, name and description;
        /// GetLogisticsInfo matches on the name value exactly, so a caller's name must use the same
        /// spelling as an entry here.
        /// </summary>
        private const string Json =
            "[{\"id\":881232,\"name\":\"众邮快递\",\"description\":\"众邮快递\"},{\"id\":596494,\"name\":\"安能快递\",\"description\":\"安能快递\"},{\"id\":2464,\"name\":\"速尔物流\",\"description\":\"速尔物流\"},{\"id\":329192,\"name\":\"居家通\",\"description\":\"居家通\"},{\"id\":247899,\"name\":\"安得物流\",\"description\":\"安得物流\"},{\"id\":466,\"name\":\"中铁快运\",\"description\":\"中铁快运\"},{\"id\":605050,\"name\":\"中铁CRE\",\"description\":\"中铁CRE\"},{\"id\":599866,\"name\":\"跨越速递\",\"description\":\"跨越速递\"},{\"id\":568096,\"name\":\"万家康\",\"description\":\"万家康\"},{\"id\":500043,\"name\":\"卡行天下\",\"description\":\"卡行天下\"},{\"id\":323141,\"name\":\"亚风快运\",\"description\":\"亚风快运\"},{\"id\":332098,\"name\":\"用户自提\",\"description\":\"用户自提\"},{\"id\":336878,\"name\":\"京东大件开放承运商\",\"description\":\"京东大件开放承运商\"},{\"id\":328977,\"name\":\"上药物流\",\"description\":\"上药物流\"},{\"id\":313214,\"name\":\"如风达\",\"description\":\"如风达\"},{\"id\":222693,\"name\":\"贝业新兄弟\",\"description\":\"贝业新兄弟\"},{\"id\":171686,\"name\":\"易宅配物流\",\"description\":\"易宅配物流\"},{\"id\":171683,\"name\":\"一智通物流\",\"description\":\"一智通物流\"},{\"id\":6012,\"name\":\"斑马物联网\",\"description\":\"斑马物联网\"},{\"id\":5419,\"name\":\"中铁物流\",\"description\":\"中铁物流\"},{\"id\":4832,\"name\":\"安能物流\",\"description\":\"安能物流\"},{\"id\":3046,\"name\":\"德邦快递\",\"description\":\"德邦快运\"},{\"id\":2462,\"name\":\"天地华宇\",\"description\":\"天地华宇\"},{\"id\":2460,\"name\":\"佳吉快运\",\"description\":\"佳吉快运\"},{\"id\":2461,\"name\":\"新邦物流\",\"description\":\"新邦物流\"},{\"id\":2465,\"name\":\"国通快递\",\"description\":\"国通快递\"},{\"id\":2087,\"name\":\"京东快递\",\"description\":\"京东快递\"},{\"id\":2171,\"name\":\"中国邮政挂号信\",\"description\":\"中国邮政挂号信\"},{\"id\":2170,\"name\":\"邮政快递包裹\",\"description\":\"邮政快递包裹\"},{\"id\":2105,\"name\":\"速尔快递\",\"description\":\"速尔快递\"},{\"id\":2101,\"name\":\"嘉里大通物流\",\"description\":\"嘉里大通物流\"},{\"id\":2100,\"name\":\"全一快递\",\"description\":\"全一快递\"},{\"id\":2096,\"name\":\"联邦快递\",\"description\":\"联邦快递\"},{\"id\":2094,\"name\":\"快捷速递\",\"description\":\"快捷速递\"},{\"id\":471,\"name\":\"龙邦快递\",\"description\":\"龙邦快递\"},{\"id\":2130,\"name\":\"德邦物流\",\"description\":\"德邦物流\"},{\"id\":2016,\"name\":\"全峰快递\",\"description\":\"全峰快递\"},{\"id\":2009,\"name\":\"天天快递\",\"description\":\"天天快递\"},{\"id\":1748,\"name\":\"百世快递\",\"description\":\"百世快递\"},{\"id\":1747,\"name\":\"优速快递\",\"description\":\"优速快递\"},{\"id\":1549,\"name\":\"宅急便\",\"description\":\"宅急便\"},{\"id\":1499,\"name\":\"中通速递\",\"description\":\"中通速递\"},{\"id\":1409,\"name\":\"宅急送\",\"description\":\"宅急送\"},{\"id\":1327,\"name\":\"韵达快递\",\"description\":\"韵达快递\"},{\"id\":1274,\"name\":\"厂家自送\",\"description\":\"厂家自送\"},{\"id\":470,\"name\":\"申通快递\",\"description\":\"申通快递\"},{\"id\":467,\"name\":\"顺丰快递\",\"description\":\"顺丰快递\"},{\"id\":465,\"name\":\"邮政EMS\",\"description\":\"邮政EMS\"},{\"id\":463,\"name\":\"圆通快递\",\"description\":\"圆通快递\"}]";

        /// <summary>
        /// Source array for JdProviders; in this file only the id and providerCode values are read,
        /// by GetJdProvider and GetJdProviderId, and each providerCode appears once, so a code
        /// resolves to a single id.
        /// </summary>
        private const string JdCpCode =
            "[{\"id\":599866,\"providerCode\":\"KYE\",\"providerName\":\"跨越速运\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"联系人甲\",\"contactPhone\":\"\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":596494,\"providerCode\":\"ANEKD\",\"providerName\":\"安能快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"测试\",\"contactPhone\":\"13800000000\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":4832,\"providerCode\":\"ANE\",\"providerName\":\"安能物流\",\"providerType\":\"2\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"\",\"contactPhone\":\"\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":3668,\"providerCode\":\"EMSBZ\",\"providerName\":\"邮政EMS标准\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"联系人乙\",\"contactPhone\":\"13800000000\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":2465,\"providerCode\":\"GTO\",\"providerName\":\"国通快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人丙\",\"contactPhone\":\"158\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":2170,\"providerCode\":\"ZGYZZHDD\",\"providerName\":\"中国邮政集团公司-国内小包\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"联系人丁\",\"contactPhone\":\"153\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":2105,\"providerCode\":\"SE\",\"providerName\":\"速尔快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人戊\",\"contactPhone\":\"155\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":2100,\"providerCode\":\"QY\",\"providerName\":\"全一快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"XXX\",\"contactPhone\":\"150\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":2094,\"providerCode\":\"KJKD\",\"providerName\":\"快捷快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人己\",\"contactPhone\":\"153\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":2016,\"providerCode\":\"QFKD\",\"providerName\":\"北京全峰快递有限责任公司\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人庚\",\"contactPhone\":\"13800000001\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":1747,\"providerCode\":\"UC\",\"providerName\":\"优速物流\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人辛\",\"contactPhone\":\"13800000002\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":1499,\"providerCode\":\"ZTO\",\"providerName\":\"中通速递\",\"providerType\":\"2\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人壬\",\"contactPhone\":\"13800000003\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":1409,\"providerCode\":\"ZJS\",\"providerName\":\"宅急送\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"联系人癸\",\"contactPhone\":\"13800000004\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":1327,\"providerCode\":\"YUNDA\",\"providerName\":\"韵达快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人子\",\"contactPhone\":\"13800000001\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":470,\"providerCode\":\"STO\",\"providerName\":\"申通快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人丑\",\"contactPhone\":\"13800000001\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":467,\"providerCode\":\"SF\",\"providerName\":\"顺丰快递\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"\",\"contactPhone\":\"\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":465,\"providerCode\":\"EMS\",\"providerName\":\"邮政EMS\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"\",\"contactPhone\":\"\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":true,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":463,\"providerCode\":\"YTO\",\"providerName\":\"圆通快递\",\"providerType\":\"1\",\"operationType\":\"2\",\"rangeType\":\"1\",\"contactName\":\"联系人寅\",\"contactPhone\":\"13800000005\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":3046,\"providerCode\":\"DBKD\",\"providerName\":\"德邦快递\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"\",\"contactPhone\":\"\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"},{\"id\":881232,\"providerCode\":\"ZYKD\",\"providerName\":\"众邮快递\",\"providerType\":\"1\",\"operationType\":\"1\",\"rangeType\":\"1\",\"contactName\":\"\",\"contactPhone\":\"\",\"contactMobile\":null,\"inPlatform\":true,\"supportCod\":false,\"approveState\":false,\"approveComment\":\"\",\"providerState\":\"0\"}]";

        /// <summary>
        /// Source object for DyLogistics; it is a response envelope whose data array holds code, id
        /// and name triples, and GetCpCodeForDy reads only that array, ignoring the status fields
        /// around it.
        /// </summary>
        private const string DyCpCode =
            "{\"code\":10000,\"data\":[{\"code\":\"savor\",\"id\":1025,\"name\":\"海信物流\"},{\"code\":\"shunfengkuaiyun\",\"id\":1035,\"name\":\"顺丰快运\"},{\"code\":\"udalogistic\",\"id\":1043,\"name\":\"韵达国际\"},{\"code\":\"meiriyouxian\",\"id\":1044,\"name\":\"每日优鲜\"},{\"code\":\"yunda\",\"id\":9,\"name\":\"韵达快递(常用)\"},{\"code\":\"annto\",\"id\":861,\"name\":\"安得物流\"},{\"code\":\"sxjdfreight\",\"id\":1024,\"name\":\"顺心捷达\"},{\"code\":\"shanxijianhua\",\"id\":1037,\"name\":\"山西建华\"},{\"code\":\"zilegongmao\",\"id\":1038,\"name\":\"紫乐工贸\"},{\"code\":\"youzhengguonei\",\"id\":19,\"name\":\"邮政快递包裹\"},{\"code\":\"jiayiwuliu\",\"id\":10,\"name\":\"佳怡物流\"},{\"code\":\"zhongyouex\",\"id\":1022,\"name\":\"众邮快递\"},{\"code\":\"shentong\",\"id\":8,\"name\":\"申通快递(常用)\"},{\"code\":\"jtexpress\",\"id\":1021,\"name\":\"极兔速递\"},{\"code\":\"dsukuaidi\",\"id\":1018,\"name\":\"D速快递\"},{\"code\":\"exfresh\",\"id\":284,\"name\":\"安鲜达\"},{\"code\":\"kuayue\",\"id\":397,\"name\":\"跨越速运\"},{\"code\":\"jinguangsudikuaijian\",\"id\":517,\"name\":\"京广速递\"},{\"code\":\"xintianweng\",\"id\":1039,\"name\":\"信天翁同城速配\"},{\"code\":\"youshuwuliu\",\"id\":11,\"name\":\"优速快递\"},{\"code\":\"huangmajia\",\"id\":37,\"name\":\"黄马甲\"},{\"code\":\"yzguonei\",\"id\":854,\"name\":\"邮政国内\"},{\"code\":\"taijin\",\"id\":1032,\"name\":\"泰进物流\"},{\"code\":\"jd\",\"id\":30,\"name\":\"京东物流(常用)\"},{\"code\":\"xinfengwuliu\",\"id\":36,\"name\":\"信丰物流\"},{\"code\":\"jiayunmeiwuliu\",\"id\":327,\"name\":\"加运美\"},{\"code\":\"anxl\",\"id\":631,\"name\":\"安迅物流\"},{\"code\":\"rrs\",\"id\":641,\"name\":\"日日顺物流\"},{\"code\":\"yuantong\",\"id\":7,\"name\":\"圆通快递(常用)\"},{\"code\":\"shenghuiwuliu\",\"id\":244,\"name\":\"盛辉物流\"},{\"code\":\"XMTC\",\"id\":1047,\"name\":\"寻梦同城\"},{\"code\":\"debangwuliu\",\"id\":13,\"name\":\"德邦快递(常用)\"},{\"code\":\"suer\",\"id\":243,\"name\":\"速尔快递\"},{\"code\":\"shanhuodidi\",\"id\":1042,\"name\":\"闪货极速达\"},{\"code\":\"ems\",\"id\":17,\"name\":\"EMS(常用)\"},{\"code\":\"huitongkuaidi\",\"id\":20,\"name\":\"百世快递(常用)\"},{\"code\":\"yimidida\",\"id\":897,\"name\":\"壹米滴答\"},{\"code\":\"yuantongkuaiyun\",\"id\":909,\"name\":\"圆通快运\"},{\"code\":\"zhongtong\",\"id\":15,\"name\":\"中通速递(常用)\"},{\"code\":\"ndwl\",\"id\":317,\"name\":\"南方传媒物流\"},{\"code\":\"tiandihuayu\",\"id\":518,\"name\":\"天地华宇\"},{\"code\":\"fengwang\",\"id\":1033,\"name\":\"丰网速运\"},{\"code\":\"zhaijisong\",\"id\":21,\"name\":\"宅急送\"},{\"code\":\"annengwuliu\",\"id\":32,\"name\":\"安能物流\"},{\"code\":\"chuanhua\",\"id\":1049,\"name\":\"传化物流\"},{\"code\":\"wanxiangwuliu\",\"id\":31,\"name\":\"万象物流\"},{\"code\":\"ztky\",\"id\":140,\"name\":\"中铁快运\"},{\"code\":\"jiuyescm\",\"id\":191,\"name\":\"九曳供应链\"},{\"code\":\"lntjs\",\"id\":289,\"name\":\"特急送\"},{\"code\":\"baishiwuliu\",\"id\":637,\"name\":\"百世快运\"},{\"code\":\"subida\",\"id\":716,\"name\":\"速必达\"},{\"code\":\"zhongtongkuaiyun\",\"id\":846,\"name\":\"中通快运\"},{\"code\":\"danniao\",\"id\":1017,\"name\":\"丹鸟\"},{\"code\":\"tiantian\",\"id\":14,\"name\":\"天天快递\"},{\"code\":\"NZSY\",\"id\":1048,\"name\":\"哪吒速运\"},{\"code\":\"sfwl\",\"id\":1026,\"name\":\"盛丰物流\"},{\"code\":\"suning\",\"id\":202,\"name\":\"苏宁物流\"},{\"code\":\"zhimakaimen\",\"id\":440,\"name\":\"芝麻开门\"},{\"code\":\"zhongtongguoji\",\"id\":597,\"name\":\"中通国际\"},{\"code\":\"yundakuaiyun\",\"id\":952,\"name\":\"韵达快运\"},{\"code\":\"zhihuashi\",\"id\":1045,\"name\":\"芝华仕物流\"},{\"code\":\"shunfeng\",\"id\":12,\"name\":\"顺丰速运(常用)\"}],\"err_no\":0,\"log_id\":\"20220309172048010151201204210245BF\",\"message\":\"success\",\"msg\":\"success\",\"sub_code\":\"\",\"sub_msg\":\"\"}";

        /// <summary>
        /// Returns true only for the seven listed codes, compared case-sensitively, so "sf" gives
        /// false; a null code gives false rather than throwing, and a fresh array is built on every
        /// call.
        /// </summary>
        public static bool IsDirectly(string cpcode)
        {
            return new[] {"ZJS", "EMSBZ", "EMS", "POSTB", "SF", "KYE", "DBKD"}.Contains(cpcode);
        }

        /// <summary>
        /// Membership test like IsDirectly but over a longer list that mixes short letter codes
        /// with numeric and underscore-suffixed codes, and it normalizes case before comparing.
        /// </summary>
        public static bool IsCainiaoDirectly(string cpCode)
        {
            // Guards the ToUpper call below, which would throw on null; blank input is answered
            // false without touching the list.
            if (string.IsNullOrWhiteSpace(cpCode))
            {
                return false;
            }

            // ToUpper makes the test case-insensitive for the letter codes, e.g. "ems" becomes
            // "EMS" and matches; the numeric entries and the "_385" or "_32" suffixes are
            // unaffected by upper-casing.
            return new[]
                       {
                           "EYB", "EMS", "ZJS", "POSTB", "DBKD", "5000000007756", "CN7000001003751", "2460304407_385",
                           "2383545689_32", "BESTQJT", "100005492", "CN7000001009020", "SNWL", "2744832184_543", "CN7000001000869",
                           "CN7000001021040", "FEDEX"
                       }.Contains(cpCode.ToUpper());
        }

        /// <summary>
        /// Thirty prefecture names, most in the short "…州" form, though the Kizilsu entry keeps its
        /// full autonomous-prefecture name; this array is public and writable, so any code that
        /// assigns into it changes the values every other caller sees.
        /// </summary>
        public static string[] Citys = new[]
                                    {
                                        "延边州", "恩施州", "湘西州", "阿坝州", "甘孜州", "凉山州", "黔西南州", "黔东南州", "黔南州", "文山州", "红河州", "西双版纳州", "楚雄州", "大理州", "德宏州", "怒江州",
                                        "甘南州", "临夏州", "海北州", "黄南州", "海南州", "果洛州", "玉树州", "海西州", "克孜勒苏柯尔克孜自治州", "巴音郭楞州", "昌吉州", "博尔塔拉州", "伊犁州", "迪庆州"
                                    };

        /// <summary>
        /// Rewrites a prefecture name through a fixed table and passes any other value through
        /// unchanged, null included, because a switch on a null string falls to default.
        /// </summary>
        public static string GetCityNameForJd(string jdAreaName)
        {
            // The cases run in both directions: the first thirteen plus "黔西南州" expand a short name
            // to its full name, e.g. "甘南州" returns "甘南藏族自治州", while the later ones shorten a full
            // name, e.g. "大理白族自治州" returns "大理州"; a prefecture given in the spelling that has no
            // case, such as "大理州", comes back unchanged.
            switch (jdAreaName)
            {
                case "甘南州":
                    return "甘南藏族自治州";
                case "临夏州":
                    return "临夏回族自治州";
                case "恩施州":
                    return "恩施土家族苗族自治州";
                case "海北州":
                    return "海北藏族自治州";
                case "黄南州":
                    return "黄南藏族自治州";
                case "海西州":
                    return "海西蒙古族藏族自治州";
                case "果洛州":
                    return "果洛藏族自治州";
                case "玉树州":
                    return "玉树藏族自治州";
                case "海南州":
                    return "海南藏族自治州";
                case "延边州":
                    return "延边朝鲜族自治州";
                case "伊犁州":
                    return "伊犁哈萨克自治州";
                case "昌吉州":
                    return "昌吉回族自治州";
                case "博尔塔拉州":
                    return "博尔塔拉蒙古自治州";
                // Shortening direction: this full name is returned in the short form that the
                // Citys array holds.
                case "巴音郭楞蒙古自治州":
                    return "巴音郭楞州";
                // Identity mapping: this name is returned as given, the same spelling Citys uses.
                case "克孜勒苏柯尔克孜自治州":
                    return "克孜勒苏柯尔克孜自治州";
                // Expanding direction, the reverse of the "黔…" cases that follow, which all
                // shorten.
                case "黔西南州":
                    return "黔西南布依族苗族自治州";
                case "黔东南苗族侗族自治州":
                    return "黔东南州";
                case "黔南布依族苗族自治州":
                    return "黔南州";
                case "楚雄彝族自治州":
                    return "楚雄州";
                case "阿坝藏族羌族自治州":
                    return "阿坝州";
                case "甘孜藏族自治州":
                    return "甘孜州";
                case "凉山彝族自治州":
                    return "凉山州";
                case "德宏傣族景颇族自治州":
                    return "德宏州";
                case "迪庆藏族自治州":
                    return "迪庆州";
                case "怒江傈僳族自治州":
                    return "怒江州";
                case "文山壮族苗族自治州":
                    return "文山州";
                case "红河哈尼族彝族自治州":
                    return "红河州";
                case "大理白族自治州":
                    return "大理州";
                case "西双版纳傣族自治州":
                    return "西双版纳州";
                case "湘西土家族苗族自治州":
                    return "湘西州";
                // No case matched, so the input is returned as is; an empty string stays empty.
                default:
                    return jdAreaName;
            }
        }

        /// <summary>
        /// Rewrites four codes into another scheme and returns every other code unchanged, e.g.
        /// "YUNDA" gives "YD" and "DBKD" gives "DBL"; null falls through to default and comes back
        /// null.
        /// </summary>
        public static string ConverterKuaiDiNiaoCpCode(string cpCode)
        {
            switch (cpCode)
            {
                case "YUNDA":
                    return "YD";
                case "POSTB":
                    return "YZPY";
                case "TTKDEX":
                    return "HHTT";
                case "DBKD":
                    return "DBL";
                default:
                    return cpCode;
            }
        }


        /// <summary>
        /// Shortens full prefecture names to the short "…州" form, e.g. "延边朝鲜族自治州" gives "延边州";
        /// short names, unknown names and null match no case and are returned unchanged, so calling
        /// it twice gives the same result as once.
        /// </summary>
        public static string GetCityNameForTb(string jdAreaName)
        {
            switch (jdAreaName)
            {
                case "甘南藏族自治州":
                    return "甘南州";
                case "临夏回族自治州":
                    return "临夏州";
                case "恩施土家族苗族自治州":
                    return "恩施州";
                case "海北藏族自治州":
                    return "海北州";
                case "黄南藏族自治州":
                    return "黄南州";
                case "海西蒙古族藏族自治州":
                    return "海西州";
                case "果洛藏族自治州":
                    return "果洛州";
                case "玉树藏族自治州":
                    return "玉树州";
                case "海南藏族自治州":
                    return "海南州";
                case "延边朝鲜族自治州":
                    return "延边州";
                case "伊犁哈萨克自治州":
                    return "伊犁州";
                case "昌吉回族自治州":
                    return "昌吉州";
                case "博尔塔拉蒙古自治州":
                    return "博尔塔拉州";
                case "巴音郭楞蒙古自治州":
                    return "巴音郭楞州";
                // Identity case: the Kizilsu name is kept in full, matching its spelling in Citys,
                // rather than shortened like the others.
                case "克孜勒苏柯尔克孜自治州":
                    return "克孜勒苏柯尔克孜自治州";
                case "黔西南布依族苗族自治州":
                    return "黔西南州";
                case "黔东南苗族侗族自治州":
                    return "黔东南州";
                case "黔南布依族苗族自治州":
                    return "黔南州";
                case "楚雄彝族自治州":
                    return "楚雄州";
                case "阿坝藏族羌族自治州":
                    return "阿坝州";
                case "甘孜藏族自治州":
                    return "甘孜州";
                case "凉山彝族自治州":
                    return "凉山州";
                case "德宏傣族景颇族自治州":
                    return "德宏州";
                case "迪庆藏族自治州":
                    return "迪庆州";
                case "怒江傈僳族自治州":
                    return "怒江州";
                case "文山壮族苗族自治州":
                    return "文山州";
                case "红河哈尼族彝族自治州":
                    return "红河州";
                case "大理白族自治州":
                    return "大理州";
                case "西双版纳傣族自治州":
                    return "西双版纳州";
                case "湘西土家族苗族自治州":
                    return "湘西州";
                default:
                    return jdAreaName;
            }
        }

        /// <summary>
        /// Linear search of JdProviders for the first entry whose Id equals id, e.g. 2465 finds the
        /// entry with providerCode "GTO"; returns null when no entry has that id.
        /// </summary>
        public static JdProvider GetJdProvider(int id)
        {
            return JdProviders.FirstOrDefault(r => r.Id.Equals(id));
        }

        /// <summary>
        /// Gives the Jd provider id for a provider code, or 0 when the code is unknown.
        /// </summary>
        public static int GetJdProviderId(string providerCode)
        {
            // "FENGWANG" and "JTSD" have no entry in the JdCpCode table, so their ids are
            // hard-coded here, the same values GetJdLogisticsId returns for them.
            if (providerCode == "FENGWANG")
            {
                return 1819479;
            }
            else if (providerCode == "JTSD")
            {
                return 1255654;
            }
            else
            {
                // Exact, case-sensitive comparison on ProviderCode, e.g. "KYE" gives 599866 and
                // "EMSBZ" gives 3668; a null providerCode matches nothing, because Equals(null) is
                // false, so the result is 0.
                var item = JdProviders.FirstOrDefault(r => r.ProviderCode.Equals(providerCode));
                if (item != null)
                {
                    return item.Id;
                }

                // 0 marks an unknown code, the same sentinel GetJdLogisticsId uses.
                return 0;
            }
        }

        /// <summary>
        /// Returns the first LogisticsInfos entry whose Name equals logisticsName exactly (case and
        /// spelling), or null when none does.
        /// </summary>
        public static LogisticsInfo GetLogisticsInfo(string logisticsName)
        {
            return LogisticsInfos.FirstOrDefault(r => r.Name.Equals(logisticsName));
        }

        /// <summary>
        /// Rewrites one carrier name to the spelling used by the Json table entry with id 463, so
        /// that GetLogisticsInfo can find it; any other name, null included, passes through.
        /// </summary>
        public static string ConvertJdLogistics(string logistics)
        {
            if (logistics == "圆通速递")
            {
                return "圆通快递";
            }
            else
            {
                return logistics;
            }
        }

        /// <summary>
        /// Maps a code from the scheme on the left to the providerCode spelling used in JdCpCode,
        /// and passes unknown codes through. For example, "POSTB" gives "ZGYZZHDD", and
        /// GetJdProviderId then gives 2170. ConvertTbCpCode undoes each of these seven mappings.
        /// </summary>
        public static string ConvertJdCpCode(string tbCpcode)
        {
            switch (tbCpcode)
            {
                case "FAST":
                    return "KJKD";
                case "UAPEX":
                    return "QY";
                case "SURE":
                    return "SE";
                case "POSTB":
                    return "ZGYZZHDD";
                case "2608021499_235":
                    return "ANXB";
                case "CN7000001003751":
                    return "KYE";
                case "LE04284890":
                    return "JD";
                default:
                    return tbCpcode;
            }
        }

        /// <summary>
        /// Exact inverse of ConvertJdCpCode: each of the seven cases reverses one case there, so
        /// converting one way and back returns the starting code, e.g. "KJKD" gives "FAST" and
        /// "FAST" gives "KJKD".
        /// </summary>
        public static string ConvertTbCpCode(string jdCpcode)
        {
            switch (jdCpcode)
            {
                case "KJKD":
                    return "FAST";
                case "QY":
                    return "UAPEX";
                case "SE":
                    return "SURE";
                case "ZGYZZHDD":
                    return "POSTB";
                case "ANXB":
                    return "2608021499_235";
                case "KYE":
                    return "CN7000001003751";
                case "JD":
                    return "LE04284890";
                default:
                    return jdCpcode;
            }
        }

        /// <summary>
        /// Turns an upper-case code into the lower-case code style of the DyCpCode table, e.g.
        /// "ZTO" gives "zhongtong" and "CN7000001003751" gives "kuayue"; unknown codes are returned
        /// unchanged.
        /// </summary>
        public static string ConvertCpCodeToYunMallCpCode(string cpcode)
        {
            // Equals is called on cpcode itself, so a null argument throws NullReferenceException
            // here.
            if (cpcode.Equals("3108002701_1011"))
            {
                cpcode = "zhongtongkuaiyun";
            }

            // The checks are separate ifs, not else-ifs, so each is tested against the possibly
            // rewritten value; all the results are lower case and no key is, so at most one
            // rewrite happens.
            if (cpcode.Equals("ZTO"))
            {
                cpcode = "zhongtong";
            }

            if (cpcode.Equals("YTO"))
            {
                cpcode = "yuantong";
            }

            if (cpcode.Equals("STO"))
            {
                cpcode = "shentong";
            }

            if (cpcode.Equals("YUNDA"))
            {
                cpcode = "yunda";
            }

            if (cpcode.Equals("SF"))
            {
                cpcode = "shunfeng";
            }

            if (cpcode.Equals("HTKY"))
            {
                cpcode = "huitongkuaidi";
            }

            if (cpcode.Equals("ZJS"))
            {
                cpcode = "zhaijisong";
            }

            if (cpcode.Equals("EMS"))
            {
                cpcode = "ems";
            }

            if (cpcode.Equals("POSTB"))
            {
                cpcode = "youzhengguonei";
            }

            if (cpcode.Equals("DBKD"))
            {
                cpcode = "debangkuaidi";
            }

            if (cpcode.Equals("CN7000001003751"))
            {
                cpcode = "kuayue";
            }

            if (cpcode.Equals("JTSD"))
            {
                cpcode = "jtexpress";
            }

            if (cpcode.Equals("FENGWANG"))
            {
                cpcode = "fengwang";
            }

            // Returns the rewritten value, or the original code when no key matched.
            return cpcode;
        }

        /// <summary>
        /// Normalizes a code that may arrive as a numeric Jd id: blank gives string.Empty, numeric
        /// strings are looked up by id, and anything else is returned as given.
        /// </summary>
        public static string GetCpCode(string cpCode)
        {
            if (string.IsNullOrWhiteSpace(cpCode))
            {
                return string.Empty;
            }

            // This value parses as a long, so without this early return it would go to
            // GetCpCodeForId, which has no case for it and would give "" instead of the code.
            if (cpCode.Equals("5000000007756"))
            {
                return cpCode;
            }

            long logisticsId;
            // long.TryParse accepts a leading sign and surrounding white space, so " 465" is
            // treated as an id; a value with letters or an underscore, such as "2608021499_235",
            // fails to parse and is returned unchanged.
            if (!long.TryParse(cpCode, out logisticsId))
            {
                return cpCode;
            }

            // For example, "465" gives "EMS", while a number with no case in GetCpCodeForId gives
            // "".
            return GetCpCodeForId(logisticsId);
        }

        /// <summary>
        /// Rewrites four Pdd-style codes into the code scheme the other methods use, e.g. "YZXB"
        /// gives "POSTB" and "KYE" gives "CN7000001003751"; unknown codes pass through, and a null
        /// argument throws at the first Equals.
        /// </summary>
        public static string ConvertPddToCpCode(string cpcode)
        {
            if (cpcode.Equals("YZXB"))
            {
                cpcode = "POSTB";
            }

            if (cpcode.Equals("HT"))
            {
                cpcode = "HTKY";
            }

            if (cpcode.Equals("TT"))
            {
                cpcode = "TTKDEX";
            }

            // As in ConvertCpCodeToYunMallCpCode, the ifs are sequential, but no result equals a
            // later key, so at most one rewrite happens.
            if (cpcode.Equals("KYE"))
            {
                cpcode = "CN7000001003751";
            }

            return cpcode;
        }

        /// <summary>
        /// Returns the code the DyCpCode table lists for a Dy id, e.g. 397 gives "kuayue", or ""
        /// when the id is unknown.
        /// </summary>
        public static string GetCpCodeForDy(long logisticsId)
        {
            // First-match linear search of the deserialized data array.
            var item = DyLogistics.data.FirstOrDefault(r => r.id == logisticsId);
            if (item != null)
            {
                return item.code;
            }

            // Fallback for two ids. The table also lists 15 and 1021, with these same codes, so
            // this switch only decides the result if those entries are absent from DyCpCode.
            switch (logisticsId)
            {
                case 15:
                    {
                        return "zhongtong";
                    }

                case 1021:
                    {
                        return "jtexpress";
                    }
            }

            // Empty string, not null, signals an unknown id, as in GetCpCodeForPdd and
            // GetCpCodeForId.
            return "";
        }

        /// <summary>
        /// Maps a Pdd id to the shared code scheme, e.g. 132 gives "POSTB", which GetJdLogisticsId
        /// turns into 2170 and GetDouYinLogisticsId into 19; unknown ids give "".
        /// </summary>
        public static string GetCpCodeForPdd(long logisticsId)
        {
            switch (logisticsId)
            {
                case 1:
                    {
                        return "STO";
                    }

                case 3:
                    {
                        return "HTKY";
                    }

                case 44:
                    {
                        return "SF";
                    }

                case 85:
                    {
                        return "YTO";
                    }

                case 115:
                    {
                        return "ZTO";
                    }

                case 117:
                    {
                        return "UC";
                    }

                case 118:
                    {
                        return "EMS";
                    }

                case 119:
                    {
                        return "TTKDEX";
                    }

                case 121:
                    {
                        return "YUNDA";
                    }

                case 122:
                    {
                        return "FAST";
                    }

                case 124:
                    {
                        return "GTO";
                    }

                case 129:
                    {
                        return "ZJS";
                    }

                // This case yields an all-digit code, unlike most cases here; passed to GetCpCode,
                // any all-digit string other than the exempt "5000000007756" is parsed as an id.
                case 130:
                    {
                        return "100004928";
                    }

                case 131:
                    {
                        return "DBKD";
                    }

                case 132:
                    {
                        return "POSTB";
                    }

                case 133:
                    {
                        return "LB";
                    }

                case 135:
                    {
                        return "FEDEX";
                    }

                case 142:
                    {
                        return "WXWL";
                    }

                case 155:
                    {
                        return "SURE";
                    }

                case 157:
                    {
                        return "YCT";
                    }

                case 201:
                    {
                        return "UAPEX";
                    }

                case 208:
                    {
                        return "2608021499_235";
                    }

                case 210:
                    {
                        return "HOAU";
                    }

                case 214:
                    {
                        return "ZTKY";
                    }

                case 216:
                    {
                        return "XB";
                    }
            }

            // Reached for every id without a case above, including 0 and negative values.
            return "";
        }

        /// <summary>
        /// Maps a Jd id to a code in the scheme shared with GetCpCodeForPdd and
        /// GetDouYinLogisticsId, not to the providerCode stored in JdCpCode. For example, 2094
        /// gives "FAST", while the table holds "KJKD" for it, which is what ConvertTbCpCode turns
        /// into "FAST". For each of the 31 ids here, GetJdLogisticsId of the result returns the
        /// same id. Unknown ids, such as 1819479, give "".
        /// </summary>
        public static string GetCpCodeForId(long logisticsId)
        {
            switch (logisticsId)
            {
                case 3668:
                    {
                        return "EMSBZ";
                    }

                case 465:
                    {
                        return "EMS";
                    }

                case 470:
                    {
                        return "STO";
                    }

                case 463:
                    {
                        return "YTO";
                    }

                case 1327:
                    {
                        return "YUNDA";
                    }

                case 1409:
                    {
                        return "ZJS";
                    }

                case 2096:
                    {
                        return "FEDEX";
                    }

                case 2130:
                    {
                        return "DBL";
                    }

                case 1499:
                    {
                        return "ZTO";
                    }

                case 1748:
                    {
                        return "HTKY";
                    }

                case 2009:
                    {
                        return "TTKDEX";
                    }

                case 467:
                    {
                        return "SF";
                    }

                case 5419:
                    {
                        return "ZTKY";
                    }

                case 1549:
                    {
                        return "YCT";
                    }

                case 2461:
                    {
                        return "XB";
                    }

                case 2094:
                    {
                        return "FAST";
                    }

                case 1747:
                    {
                        return "UC";
                    }

                case 3044:
                    {
                        return "QRT";
                    }

                case 2016:
                    {
                        return "QFKD";
                    }

                case 471:
                    {
                        return "LB";
                    }

                case 2460:
                    {
                        return "CNEX";
                    }

                case 2462:
                    {
                        return "HOAU";
                    }

                case 2170:
                    {
                        return "POSTB";
                    }

                case 2100:
                    {
                        return "UAPEX";
                    }

                case 2465:
                    {
                        return "GTO";
                    }

                case 596494:
                    {
                        return "2608021499_235";
                    }

                case 4832:
                    {
                        return "ANE";
                    }

                case 2105:
                    {
                        return "SURE";
                    }

                case 3046:
                    {
                        return "DBKD";
                    }

                case 881232:
                    {
                        return "ZYKD";
                    }

                case 599866:
                    {
                        return "CN7000001003751";
                    }
            }

            // Empty result for an unmatched id; GetCpCode passes it straight back to its caller.
            return "";
        }

        /// <summary>
        /// Maps a code to a Dy id and returns 0 when the code is unknown, e.g. "ZTO" gives 15,
        /// which GetCpCodeForDy turns back into "zhongtong".
        /// </summary>
        public static long GetDouYinLogisticsId(string cpCode)
        {
            switch (cpCode)
            {
                case "JD":
                    return 30;
                case "FENGWANG":
                    return 1033;
                // Several codes share an id, so this mapping can't be reversed uniquely: "EMSBZ"
                // and "EMS" both give 17, "DBL" and "DBKD" both give 13, and "ANE" and
                // "CN7000001000869" both give 32.
                case "EMSBZ":
                    return 17;
                case "EMS":
                    return 17;
                case "STO":
                    return 8;
                case "YTO":
                    return 7;
                case "YUNDA":
                    return 9;
                case "ZJS":
                    return 21;
                case "FEDEX":
                    return 515;
                case "DBL":
                    return 13;
                case "ZTO":
                    return 15;
                case "HTKY":
                    return 20;
                case "TTKDEX":
                    return 14;
                case "SF":
                    return 12;
                case "ZTKY":
                    return 140;
                case "YCT":
                    return 951;
                case "XB":
                    return 412;
                case "FAST":
                    return 26;
                case "UC":
                    return 11;
                case "QRT":
                    return 23;
                case "QFKD":
                    return 16;
                case "LB":
                    return 216;
                case "CNEX":
                    return 428;
                case "HOAU":
                    return 518;
                case "POSTB":
                    return 19;
                case "UAPEX":
                    return 331;
                case "GTO":
                    return 25;
                case "2608021499_235":
                    return 908;
                case "ANE":
                    return 32;
                case "SURE":
                    return 234;
                case "DBKD":
                    return 13;
                case "CN7000001003751":
                    return 397;
                case "JTSD":
                    return 1021;
                case "CN7000001000869":
                    return 32;
                case "EYB":
                    return 1109;
                // 0 marks an unknown code, and null also lands here because a switch on a null
                // string takes default.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Inverse of GetCpCodeForId for its 31 codes, plus "FENGWANG" and "JTSD", whose ids match
        /// the hard-coded values in GetJdProviderId; unknown codes and null give 0.
        /// </summary>
        public static long GetJdLogisticsId(string cpCode)
        {
            switch (cpCode)
            {
                case "FENGWANG":
                    return 1819479;
                case "EMSBZ":
                    return 3668;
                case "EMS":
                    return 465;
                case "STO":
                    return 470;
                case "YTO":
                    return 463;
                case "YUNDA":
                    return 1327;
                case "ZJS":
                    return 1409;
                case "FEDEX":
                    return 2096;
                case "DBL":
                    return 2130;
                case "ZTO":
                    return 1499;
                case "HTKY":
                    return 1748;
                case "TTKDEX":
                    return 2009;
                case "SF":
                    return 467;
                case "ZTKY":
                    return 5419;
                case "YCT":
                    return 1549;
                case "XB":
                    return 2461;
                case "FAST":
                    return 2094;
                case "UC":
                    return 1747;
                case "QRT":
                    return 3044;
                case "QFKD":
                    return 2016;
                case "LB":
                    return 471;
                case "CNEX":
                    return 2460;
                case "HOAU":
                    return 2462;
                case "POSTB":
                    return 2170;
                case "UAPEX":
                    return 2100;
                case "GTO":
                    return 2465;
                case "2608021499_235":
                    return 596494;
                case "ANE":
                    return 4832;
                case "SURE":
                    return 2105;
                case "DBKD":
                    return 3046;
                case "CN7000001003751":
                    return 599866;
                case "ZYKD":
                    return 881232;
                // This id is not among the cases of GetCpCodeForId, so converting it back to a
                // code gives "".
                case "JTSD":
                    return 1255654;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Static field initializers run once, when the type is initialized and before any of these
        /// fields is read; if any of the three deserializations throws, the type fails to
        /// initialize and later uses of the class throw TypeInitializationException.
        /// </summary>
        private static readonly List<LogisticsInfo> LogisticsInfos =
            JsonConvert.DeserializeObject<List<LogisticsInfo>>(Json);

        /// <summary>
        /// Read by GetJdProvider and GetJdProviderId; Newtonsoft matches JSON property names to
        /// members case-insensitively, so "providerCode" fills ProviderCode.
        /// </summary>
        private static readonly List<JdProvider> JdProviders =
            JsonConvert.DeserializeObject<List<JdProvider>>(JdCpCode);

        /// <summary>
        /// The whole DyCpCode envelope is deserialized, but only its data array is read, by
        /// GetCpCodeForDy.
        /// </summary>
        private static readonly DyLogistics DyLogistics = JsonConvert.DeserializeObject<DyLogistics>(DyCpCode);
    }
}
