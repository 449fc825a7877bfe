/*
 * Serializable record linking a send id to a shop id and a trade number string, each in a private
 * backing field behind a plain get/set property; a new instance starts with zeros and a null trade
 * number.
 */
using System;

namespace ZENRIREN.DoMain.Model.Customers
{
    [Serializable]
    public class SMSentTradeInfo
    {
        private int _sendid;
        private int _shopid;
        private string _tradeno;

        /// <summary>
        /// 发送ID
        /// </summary>
        public int SendId
        {
            get { return _sendid; }
            set { _sendid = value; }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopID
        {
            get { return _shopid; }
            set { _shopid = value; }
        }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string TradeNo
        {
            get { return _tradeno; }
            set { _tradeno = value; }
        }
    }
}
