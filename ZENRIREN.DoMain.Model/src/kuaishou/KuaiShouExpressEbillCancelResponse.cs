namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 取消面单 响应
    /// </summary>
    public class KuaiShouExpressEbillCancelResponse : KuaiShouResponse
    {
    }
}
