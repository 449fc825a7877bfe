/*
 * Operations are numbered from 1, so the default value 0 matches no member.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public enum Operation
    {
        查询订单列表 = 1,
        打印订单列表 = 2,
        导出订单列表 = 3,
        删除订单列表 = 4,
        查询订单 = 5,
        打印订单 = 6,
        导出订单 = 7,
        删除订单 = 8,
        修改订单 = 9,
    }
}
