/*
 * Normalises Chinese province and prefecture names between three forms: the short name (河北), the
 * full official name (河北省, 新疆维吾尔自治区) and a one-character abbreviation (冀). Every method is a fixed
 * lookup on exact string equality. Input that matches no case, including names with extra spaces
 * or names already converted, is returned unchanged rather than rejected, so applying a method
 * twice gives the same result as applying it once. A null input reaches no case and comes back as
 * null, except in ConvertDistrict, which calls a method on it.
 */
namespace ZENRIREN.Utility
{
    public static class RegionConverter
    {
        public static string ConvertDistrict(string district)
        {
            // TrimEnd strips every trailing character in the set, not just one: 朝阳区 gives 朝阳, a
            // name ending in 市区 loses both characters, and a one-character name such as 县 becomes
            // an empty string.
            return district.TrimEnd(new[] { '市', '县', '区', '镇' });
        }


        public static string GetCityNameForJd(string jdAreaName)
        {
            // Expands the short prefecture names listed below into full official names;
            // 克孜勒苏柯尔克孜自治州 is already full and maps to itself.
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
                case "巴音郭楞州":
                    return "巴音郭楞蒙古自治州";
                case "克孜勒苏柯尔克孜自治州":
                    return "克孜勒苏柯尔克孜自治州";
                case "黔西南州":
                    return "黔西南布依族苗族自治州";
                case "黔东南州":
                    return "黔东南苗族侗族自治州";
                case "黔南州":
                    return "黔南布依族苗族自治州";
                case "楚雄州":
                    return "楚雄彝族自治州";
                case "阿坝州":
                    return "阿坝藏族羌族自治州";
                case "甘孜州":
                    return "甘孜藏族自治州";
                case "凉山州":
                    return "凉山彝族自治州";
                case "德宏州":
                    return "德宏傣族景颇族自治州";
                case "迪庆州":
                    return "迪庆藏族自治州";
                case "怒江州":
                    return "怒江傈僳族自治州";
                case "文山州":
                    return "文山壮族苗族自治州";
                case "红河州":
                    return "红河哈尼族彝族自治州";
                case "大理州":
                    return "大理白族自治州";
                case "西双版纳州":
                    return "西双版纳傣族自治州";
                case "湘西州":
                    return "湘西土家族苗族自治州";
                // The one entry that maps a prefecture name to a city name rather than to a full
                // autonomous prefecture name.
                case "哈密地区":
                    return "哈密市";
                // Any other name, including a full name this method already produced, is returned
                // as is.
                default:
                    return jdAreaName;
            }
        }
       

        /// <summary>
        /// 直辖市的省份名比较特殊
        /// </summary>
        public static readonly string[] States = {"北京", "上海", "天津", "重庆"};

        /// <summary>
        /// Converts full names to short names. Provinces drop 省, the four municipalities drop 市,
        /// 内蒙古 and 西藏 drop 自治区, and 香港/澳门 drop 特别行政区. The other three autonomous regions are
        /// replaced outright. For example, 黑龙江省 gives 黑龙江 and 新疆维吾尔自治区 gives 新疆.
        /// </summary>
        public static string ConvertTaoBaoStateToJd(string state)
        {
            string rstate = state;
            switch (state)
            {
                case "河北省":
                case "山西省":
                case "辽宁省":
                case "吉林省":
                case "江苏省":
                case "浙江省":
                case "安徽省":
                case "福建省":
                case "江西省":
                case "山东省":
                case "河南省":
                case "湖北省":
                case "湖南省":
                case "广东省":
                case "海南省":
                case "四川省":
                case "贵州省":
                case "云南省":
                case "陕西省":
                case "甘肃省":
                case "青海省":
                case "黑龙江省":
                case "台湾省":
                    // Replace removes every 省 in the string; each name listed contains it only
                    // once, at the end.
                    rstate = state.Replace("省", "");
                    break;
                case "北京市":
                case "上海市":
                case "重庆市":
                case "天津市":
                    // The four municipalities lose 市, so 重庆市 gives 重庆; ConvertTaobaoStateToPdd
                    // adds it back.
                    rstate = state.Replace("市", "");
                    break;
                case "内蒙古自治区":
                case "西藏自治区":
                    rstate = state.Replace("自治区", "");
                    break;
                // These three are mapped by full literal because their suffix is longer than 自治区;
                // Replace("自治区", "") would leave 维吾尔, 壮族 or 回族 behind.
                case "新疆维吾尔自治区":
                    rstate = "新疆";
                    break;
                case "广西壮族自治区":
                    rstate = "广西";
                    break;
                case "宁夏回族自治区":
                    rstate = "宁夏";
                    break;
                case "香港特别行政区":
                case "澳门特别行政区":
                    rstate = state.Replace("特别行政区", "");
                    break;
                case "海外":
                    rstate = state;
                    break;
            }
            // Returns the input when no case matched, which covers names already in short form and
            // unknown names alike.
            return rstate;
        }

        /// <summary>
        /// Reverses ConvertTaoBaoStateToJd and is written as an extension on string: it turns short
        /// names into full names, so 北京 gives 北京市 and 广西 gives 广西壮族自治区.
        /// </summary>
        public static string ConvertTaobaoStateToPdd(this string state)
        {
            string rstate = state;
            switch (state)
            {
                case "河北":
                case "山西":
                case "辽宁":
                case "吉林":
                case "江苏":
                case "浙江":
                case "安徽":
                case "福建":
                case "江西":
                case "山东":
                case "河南":
                case "湖北":
                case "湖南":
                case "广东":
                case "海南":
                case "四川":
                case "贵州":
                case "云南":
                case "陕西":
                case "甘肃":
                case "青海":
                case "黑龙江":
                case "台湾":
                    // Suffixes are appended, so the input must be the bare short name; 河北省 matches
                    // no case and passes through unchanged.
                    rstate = state + "省";
                    break;
                case "北京":
                case "上海":
                case "重庆":
                case "天津":
                    // Municipalities gain 市 here, unlike in ConvertStandardArea.
                    rstate = state + "市";
                    break;
                case "内蒙古":
                case "西藏":
                    rstate = state + "自治区";
                    break;
                case "新疆":
                    rstate = "新疆维吾尔自治区";
                    break;
                case "广西":
                    rstate = "广西壮族自治区";
                    break;
                case "宁夏":
                    rstate = "宁夏回族自治区";
                    break;
                case "香港":
                case "澳门":
                    rstate = state + "特别行政区";
                    break;
                case "海外":
                    rstate = state;
                    break;
            }
            return rstate;
        }


        /// <summary>
        /// Uses the same short-to-full mapping as ConvertTaobaoStateToPdd, except that the
        /// municipalities keep their short form: 北京 stays 北京 while 河北 becomes 河北省.
        /// </summary>
        public static string ConvertStandardArea(string state)
        {
            string rstate = state;
            switch (state)
            {
                case "河北":
                case "山西":
                case "辽宁":
                case "吉林":
                case "江苏":
                case "浙江":
                case "安徽":
                case "福建":
                case "江西":
                case "山东":
                case "河南":
                case "湖北":
                case "湖南":
                case "广东":
                case "海南":
                case "四川":
                case "贵州":
                case "云南":
                case "陕西":
                case "甘肃":
                case "青海":
                case "黑龙江":
                case "台湾":
                    rstate = state + "省";
                    break;
                case "北京":
                case "上海":
                case "重庆":
                case "天津":
                    rstate = state;
                    break;
                case "内蒙古":
                case "西藏":
                    rstate = state + "自治区";
                    break;
                case "新疆":
                    rstate = "新疆维吾尔自治区";
                    break;
                case "广西":
                    rstate = "广西壮族自治区";
                    break;
                case "宁夏":
                    rstate = "宁夏回族自治区";
                    break;
                case "香港":
                case "澳门":
                    rstate = state + "特别行政区";
                    break;
                case "海外":
                    rstate = state;
                    break;
            }
            return rstate;
        }

        /// <summary>
        /// A full-to-short mapping like ConvertTaoBaoStateToJd, but its municipality cases take the
        /// short form, so 北京 stays 北京 and 北京市 matches no case and is returned unchanged. It
        /// therefore undoes ConvertStandardArea for every name both methods list.
        /// </summary>
        public static string ConvertSmpleArea(string state)
        {
            string rstate = state;
            switch (state)
            {
                case "河北省":
                case "山西省":
                case "辽宁省":
                case "吉林省":
                case "江苏省":
                case "浙江省":
                case "安徽省":
                case "福建省":
                case "江西省":
                case "山东省":
                case "河南省":
                case "湖北省":
                case "湖南省":
                case "广东省":
                case "海南省":
                case "四川省":
                case "贵州省":
                case "云南省":
                case "陕西省":
                case "甘肃省":
                case "青海省":
                case "黑龙江省":
                case "台湾省":
                    rstate = state.Replace("省", "");
                    break;
                case "北京":
                case "上海":
                case "重庆":
                case "天津":
                    rstate = state;
                    break;
                case "内蒙古自治区":
                case "西藏自治区":
                    rstate = state.Replace("自治区", "");
                    break;
                case "新疆维吾尔自治区":
                    rstate = "新疆";
                    break;
                case "广西壮族自治区":
                    rstate = "广西";
                    break;
                case "宁夏回族自治区":
                    rstate = "宁夏";
                    break;
                case "香港特别行政区":
                case "澳门特别行政区":
                    rstate = state.Replace("特别行政区", "");
                    break;
                case "海外":
                    rstate = state;
                    break;
            }
            return rstate;
        }

        /// <summary>
        /// Maps a province-level name to its one-character abbreviation: 河北省 gives 冀 and 广东省 gives
        /// 粤. Provinces and regions must be given in full form and municipalities in short form,
        /// which is the shape ConvertStandardArea produces.
        /// </summary>
        public static string ConvertStateSample(string state)
        {
            // Holds the input so that any name without a case is returned unchanged.
            string rstate = state;
            switch (state)
            {
                case "河北省":
                    return "冀";
                case "山西省":
                    return "晋";
                case "辽宁省":
                    return "辽";
                case "吉林省":
                    return "吉";
                case "江苏省":
                    return "苏";
                case "浙江省":
                    return "浙";
                case "安徽省":
                    return "皖";
                case "福建省":
                    return "闽";
                case "江西省":
                    return "赣";
                case "山东省":
                    return "鲁";
                case "河南省":
                    return "豫";
                case "湖北省":
                    return "鄂";
                case "湖南省":
                    return "湘";
                case "广东省":
                    return "粤";
                case "海南省":
                    return "琼";
                case "四川省":
                    return "川";
                case "贵州省":
                    return "贵";
                case "云南省":
                    return "云";
                case "陕西省":
                    return "陕";
                case "甘肃省":
                    return "甘";
                case "青海省":
                    return "青";
                case "黑龙江省":
                    return "黑";
                // Municipalities match only without 市; 北京市 is not a case and comes back unchanged.
                case "北京":
                    return "京";
                case "上海":
                    return "沪";
                case "重庆":
                    return "渝";
                case "天津":
                    return "津";
                case "内蒙古自治区":
                    return "蒙";
                case "西藏自治区":
                    return "藏";
                case "新疆维吾尔自治区":
                    return "新";
                case "广西壮族自治区":
                    return "桂";
                case "宁夏回族自治区":
                    return "宁";
                case "香港特别行政区":
                    return "港";
                case "澳门特别行政区":
                    return "澳";
                case "台湾省":
                    return "台";
                // 海外 has no one-character form and maps to itself.
                case "海外":
                    return "海外";
            }
            // Reached for names with no case, such as short province names like 河北 or 台湾, which
            // are returned unchanged.
            return rstate;
        }
    }
}
