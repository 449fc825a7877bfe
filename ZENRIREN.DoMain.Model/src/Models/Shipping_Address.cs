namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 发货地址 (Address_Pairs.shipping_address)
    /// </summary>
    public class Shipping_Address
    {
    }

    /// <summary>
    /// 收货地址 (Address_Pairs.consignee_address)
    /// </summary>
    public class Consignee_Address
    {
    }
}
