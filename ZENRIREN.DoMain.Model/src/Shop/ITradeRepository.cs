using System;
using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 订单操作。
    /// </summary>
    public interface ITradeRepository : IRepository<Trade, long>, IReadOnlyRepository<Trade, long>
    {
        #region 编辑订单

        /// <summary>
        /// 更新交易标签。
        /// </summary>
        /// <param name="oldTradeLabel"></param>
        /// <param name="newTradeLabel"></param>
        /// <returns></returns>
        bool UpdateTradeLabel(string oldTradeLabel, string newTradeLabel);

        /// <summary>
        /// 更新商品简称名。
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="titile"></param>
        /// <returns></returns>
        bool UpdateGoodName(string filter, string titile);

        /// <summary>
        /// 更新商品简称名。
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="titile"></param>
        /// <returns></returns>
        bool UpdateGoodName(Trade trade);

        /// <summary>
        /// 更新订单是否存在订单关联。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateTradeForAssociation(Trade trade);

        /// <summary>
        /// 更新订单是否是普通订单。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateTradeForOrdinary(Trade trade);

        /// <summary>
        /// 更新订单是否是退款订单。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateTradeForRefundStatus(RefundType refundType, string tradeNo, int shopId);

        /// <summary>
        /// 更新订单发货状态。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateTradeForStatus(Trade trade);

        /// <summary>
        /// 更新订单打印状态。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdatePrintStatus(Trade trade);

        /// <summary>
        /// 更新订单打印发货单模板
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="invoiceTemplateName"></param>
        /// <param name="shipStatus"></param>
        /// <param name="printNo"></param>
        /// <returns></returns>
        bool UpdateInvoiceTemplate(long tradeId, string invoiceTemplateName, StatusEnum shipStatus, string printNo);

        /// <summary>
        /// 更新订单状态。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateTradeStatus(Trade trade);

        /// <summary>
        /// 更新订单商品信息的实体。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateGoodsInfo(Trade trade);

        /// <summary>
        /// 删除指定订单。
        /// </summary>
        /// <returns></returns>
        bool RemoveTrades(string tradeIds);

        /// <summary>
        /// 删除指定订单。
        /// </summary>
        /// <returns></returns>
        bool RemoveTrade(long tradeId);

        /// <summary>
        /// 根据订单编号以及删除更新选中记录的状态。
        /// </summary>
        /// <param name="tradeNo">主要订单编号</param>
        /// <returns></returns>
        bool UpdateTradeEnable(string tradeId, bool isDelete);

        /// <summary>
        ///更新选中订单的锁定状态
        /// </summary>
        /// <returns></returns>
        bool UpdateTradeLockState(string tradeId, BaseState baseState);

        /// <summary>
        /// 获取视图显示需要显示的订单。
        /// </summary>
        /// <param name="shopId">店铺的ID号。</param>
        /// <param name="filter">过滤条件。</param>
        /// <returns>返回订单Id。</returns>
        List<string> GetTradesForFilter(string filter);

        /// <summary>
        /// 判断是否存在订单。
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        bool Exists(int shopid, string tradeNo);

        /// <summary>
        /// 获取此订单信息。
        /// </summary>
        /// <param name="tradeNo">订单编号。</param>
        /// <returns>返回订单实体。</returns>
        Trade GetTrade(string tradeNo);


        /// <summary>
        /// 根据shopid、tradeNo获取订单。
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        Trade GetTrade(int shopId, string tradeNo);

        /// <summary>
        /// 根据分店ID查询获取订单。
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        List<Trade> GetTrades(int shopId);

        /// <summary>
        /// 获取订单数据。
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        List<Trade> GetTrades(string filter);

        /// <summary>
        /// 获取订单数量。
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        int GetTradeCount(string filter);

        /// <summary>
        /// 更新订单的物流状态。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateDlyBillNoTrade(Trade trade);

        /// <summary>
        /// 更新订单发货是否成功。
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        bool UpdateDeliveryTrade(Trade trade);

        /// <summary>
        /// 获取报表数据。
        /// </summary>
        /// <param name="shopIds"></param>
        /// <param name="sDate"></param>
        /// <param name="eDate"></param>
        /// <returns></returns>
        List<ReportModel> GeTradesForReport(List<string> shopIds, DateTime sDate, DateTime eDate);

        /// <summary>
        /// 交易属性是否存在。
        /// </summary>
        /// <returns></returns>
        bool ExistsTradeAttr(long tradeNo);

        /// <summary>
        /// 添加交易属性。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool AddTradeAttr(TradeAttr model);

        /// <summary>
        /// 更新属性。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(TradeAttr model);

        /// <summary>
        /// 删除选中交易属性数据。
        /// </summary>
        /// <param name="tradeNolist"></param>
        /// <returns></returns>
        bool DeleteTradeAttrs(string tradeNolist);

        /// <summary>
        /// 删除交易属性数据。
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        bool DeleteTradeAttr(long tradeNo);

        /// <summary>
        /// 获取交易属性。
        /// </summary>
        /// <returns></returns>
        TradeAttr GetTradeAttr(long tradeNo);

        /// <summary>
        /// Returns a total for the trades selected by the filter string, as a double. The filter is
        /// raw text, so its syntax must match the store's query language.
        /// </summary>
        double GetTradesForPrice(string filter);

        /// <summary>
        /// Returns the earliest creation time among stored trades, which is useful as the lower
        /// bound of a date range.
        /// </summary>
        DateTime GetMinCreateTime();
        #endregion

        #region 物流信息

        /// <summary>
        /// 获取订单物流信息
        /// </summary>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        TradeDetail GetTradeDetail(long tradeId);

        /// <summary>
        /// 获取订单物流信息
        /// </summary>
        /// <returns></returns>
        List<TradeDetail> GetTradeDetails();

        /// <summary>
        /// 添加订单物流信息
        /// </summary>
        /// <returns></returns>
        bool AddTradeDetail(TradeDetail tradeDetail);


        /// <summary>
        /// 删除订单物流信息
        /// </summary>
        /// <returns></returns>
        bool DeleteTradeDetail(long tradeId);

        /// <summary>
        /// 更新订单物流信息
        /// </summary>
        /// <param name="tradeDetail"></param>
        /// <returns></returns>
        bool UpdateTradeDetail(TradeDetail tradeDetail);
        #endregion

        #region 国国

        /// <summary>
        /// 获取订单国国信息
        /// </summary>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        GuoGuoDetail GetGuoGuoDetail(long tradeId);

        /// <summary>
        /// 添加订单国国信息
        /// </summary>
        /// <returns></returns>
        bool AddGuoGuoDetail(GuoGuoDetail guoGuoDetail);


        /// <summary>
        /// 删除订单国国信息
        /// </summary>
        /// <returns></returns>
        bool DeleteGuoGuoDetail(long tradeId);

        /// <summary>
        /// 更新订单国国信息
        /// </summary>
        /// <param name="guoGuoDetail"></param>
        /// <returns></returns>
        bool UpdateGuoGuoDetail(GuoGuoDetail guoGuoDetail);
        #endregion
    }
}
