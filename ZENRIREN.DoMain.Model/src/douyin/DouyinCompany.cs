/*
 * Maps one carrier entry, with its id, name and code, in the list that DouYinLogisticsCompany
 * wraps.
 */
using Newtonsoft.Json;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【获取抖音支持的物流公司】-物流公司，返回对象实体
    /// </summary>
    public class DouyinCompany
    {
        public int id { get; set; }
        //物流公司名称
        public string name { get; set; }
        //物流公司编码
        public string code { get; set; }
    }
}
