/*
 * Maps Youzan order data onto internal enums and labels. GetTradeStatus reads the status string
 * and falls back to Unknown. GetRefundStatus splits refund state into zero and non-zero.
 * GetTradeTypeDesc turns a numeric order type into a Chinese label, with one fixed label for any
 * code it does not list.
 */
using System;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;

namespace ZENRIREN.DoMain.Model.Utility
{
    public static class YouZanApiConverter
    {
        public static TradeStatus GetTradeStatus(YouZanFullOrderInfo trade)
        {
            // A null trade, a null order_info, or a blank status short-circuits to Unknown before
            // any string handling.
            if (trade == null || trade.order_info == null || String.IsNullOrWhiteSpace(trade.order_info.status))
                return TradeStatus.Unknown;

            // Upper-casing makes the match case-insensitive, so "wait_buyer_pay" maps to
            // WaitBuyerPay just like the upper-case form.
            switch (trade.order_info.status.ToUpper())
            {
                case "WAIT_BUYER_PAY":
                // Both of these status strings fall through to the same WaitBuyerPay result.
                case "TRADE_NO_CREATE_PAY":
                    return TradeStatus.WaitBuyerPay;

                case "WAIT_SELLER_SEND_GOODS":
                    return TradeStatus.WaitSellerSendGoods;

                case "TRADE_CLOSED":
                    return TradeStatus.TradeClosed;

                // TRADE_BUYER_SIGNED is the only status mapped to TradeFinished.
                case "TRADE_BUYER_SIGNED":
                    return TradeStatus.TradeFinished;

                case "WAIT_BUYER_CONFIRM_GOODS":
                    return TradeStatus.WaitBuyerConfirmGoods;

                default:
                    // Any status string not listed, for example "TRADE_SUCCESS", yields Unknown.
                    return TradeStatus.Unknown;
            }
        }

        public static RefundType GetRefundStatus(int refundState)
        {
            // Only 0 gives Normal. Every other value, including negatives such as -1 and positives
            // such as 2, gives Refund.
            switch (refundState)
            {
                case 0:
                    return RefundType.Normal;
                default:
                    return RefundType.Refund;
            }
        }

        /// <summary>
        /// 0普通订单 1送礼订单 2代付 3分销采购单 4赠品 5心愿单 6二维码订单 7合并付货款 8一分钱实名认证 9品鉴
        ///10 拼团 15 返利 35 酒店 40 外卖 41 堂食点餐 46 外卖买单 51 全员开店 61 线下收银台订单
        /// </summary>
        public static string GetTradeTypeDesc(int type)
        {
            switch (type)
            {
                case 0:
                    return "普通订单";
                case 1:
                    return "送礼订单";
                case 2:
                    return "代付";
                case 3:
                    return "分销采购单";
                case 4:
                    return "赠品";
                case 5:
                    return "心愿单";
                case 6:
                    return "二维码订单";
                case 7:
                    return "合并付货款";
                case 8:
                    return "1分钱实名认证";
                case 9:
                    return "品鉴";
                case 10:
                    return "拼团";
                case 15:
                    return "返利";
                case 35:
                    return "酒店";
                case 40:
                    return "外卖";
                case 41:
                    return "堂食点餐";
                case 46:
                    return "外卖买单";
                case 51:
                    return "全员开店";
                case 61:
                    return "线下收银台订单";
                // Codes 71, 72, 75 and 81 are mapped here as well.
                case 71:
                    return "美业预约单";
                case 72:
                    return "美业服务单";
                case 75:
                    return "知识付费";
                case 81:
                    return "礼品卡";
                default:
                    // Every unlisted code, for example 11 or -1, gets this same label rather than
                    // an error.
                    return "批发";
            }
        }
    }
}
