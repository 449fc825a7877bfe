/*
 * LogType has explicit codes 0 to 2, while NoticesType is numbered implicitly from 0.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public enum LogType
    {
        Login = 0,
        Order = 1,
        Sql = 2
    }

    public enum NoticesType
    {
        退款通知,
        修改地址通知,
        敏捷退款通知,
        售后通知,
        定金订单,
    }
}
