/*
 * Wraps DouYinStockUp, an st and msg string pair, as the type argument of DouYinResponse.
 */
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【索要运单号】-返回对象实体
    /// </summary>
    public class DouYinStockUpResult : DouYinResponse<DouYinStockUp>
    {
      
    }

    public class DouYinStockUp
    {
        public string st { get; set; }
        public string msg { get; set; }
    }
}
