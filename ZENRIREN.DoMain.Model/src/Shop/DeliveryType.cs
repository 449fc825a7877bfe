/*
 * Delivery outcomes are numbered 0 to 3 by order, so the default 0 is 发货失败.
 */
namespace ZENRIREN.DoMain.Model.Shop
{
    public enum DeliveryType
    {
        发货失败,
        发货成功,
        未知错误,
        重复发货
    }
}
