using ZENRIREN.DoMain.Infrastructure.Domain;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 订单操作。
    /// </summary>
    public interface IOrderRepository : IRepository<Order, long>, IReadOnlyRepository<Order, long>
    {
        /// <summary>
        /// 更新商品实际名称。
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        bool UpdateItemName(string filter, string itemName);

        /// <summary>
        /// 查询订单的明细。
        /// </summary>
        /// <param name="tradeId">交易号。</param>
        /// <returns>订单明细。</returns>
        ObservableCollection<Order> FindAll(long tradeId);

        /// <summary>
        /// 查询商品名称从商品中订单表。
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        Order FindBy(long tradeId, string orderNo);

        /// <summary>
        /// 是否存在。
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        bool Exists(long tradeId, string orderNo);

        /// <summary>
        /// 更新实际的商品名称包括数据库和界面显示。
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        bool UpdateItemName(Order order);

        /// <summary>
        /// 获取订单商品集合。
        /// </summary>
        /// <param name="tradeIds"></param>
        /// <returns></returns>
        IEnumerable<Order> FindAll(string tradeIds);

        /// <summary>
        /// 删除指定订单明细。
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        bool Remove(string orderNo, long tradeId);
    }
}
