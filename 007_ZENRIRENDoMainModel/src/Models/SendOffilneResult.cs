namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 1688 / 1688C2M 线下发货结果
    /// </summary>
    public class SendOffilneResult
    {
    }
}
