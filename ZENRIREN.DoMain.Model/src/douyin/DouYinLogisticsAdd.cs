using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【发货】-返回对象实体
    /// </summary>
    public class DouYinLogisticsAdd : DouYinResponse<DouYinLogisticsAdd>
    {
        
    }
}
