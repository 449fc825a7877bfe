namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 面单打印数据收件人 (CaiNiaoData.recipient)
    /// </summary>
    public class Recipient
    {
    }

    /// <summary>
    /// 面单打印数据寄件人 (CaiNiaoData.sender)
    /// </summary>
    public class Sender
    {
    }
}
