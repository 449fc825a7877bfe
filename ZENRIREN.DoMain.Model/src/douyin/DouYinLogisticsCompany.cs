using ZENRIREN.Utility;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【获取抖音支持的物流公司】-返回对象实体
    /// </summary>
    public class DouYinLogisticsCompany: DouYinResponse<List<DouyinCompany>>
    {
        
    }
}
