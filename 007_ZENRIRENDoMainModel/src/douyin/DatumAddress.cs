namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 抖音修改收货地址通知 (dy/getAddressNotice)
    /// </summary>
    public class DatumAddress
    {
    }
}
