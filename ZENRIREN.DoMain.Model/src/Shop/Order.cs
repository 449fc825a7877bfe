/*
 * Represents one line item of a trade as a bindable row derived from Selectable. Most display
 * fields raise OnPropertyChanged when set, so a bound grid refreshes them in place. Identifiers,
 * price adjustments, refund state and SKU fields are plain auto-properties with no notification.
 * Clone produces a shallow member-by-member copy, so an item can be edited without touching the
 * original.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.SelectBase;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Utility;
using System;
using System.Windows.Threading;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class Order : Selectable, ICloneable
    {
        /// <summary>
        /// OrderId is a numeric key separate from OrderNo, and only OrderNo notifies bindings when
        /// it changes.
        /// </summary>
        public long OrderId { get; set; }
        private string _orderNo;

        public string OrderNo
        {
            get { return _orderNo; }
            set
            {
                _orderNo = value;
                OnPropertyChanged("OrderNo");
            }
        }
        public string StockCode { get; set; }
        public string StockAttr { get; set; }
        public long TradeId { get; set; }
        public string GoodsPicUrl { get; set; }

        private int _dealCount;
        /// <summary>
        /// 成交数量
        /// </summary>
        public int DealCount
        {
            get { return _dealCount; }
            set
            {
                _dealCount = value;
                OnPropertyChanged("DealCount");
            }
        }

        /// <summary>
        /// Stored as a double, so sums of prices can pick up binary rounding error; 0.1 + 0.2, for
        /// example, does not equal 0.3 exactly.
        /// </summary>
        private double _dealPrice;
        /// <summary>
        /// 成交价格
        /// </summary>
        public double DealPrice
        {
            get { return _dealPrice; }
            set
            {
                _dealPrice = value;
                OnPropertyChanged("DealPrice");
            }
        }

        private string _itemCode;
        /// <summary>
        /// 货号(出库)
        /// </summary>
        public string ItemCode
        {
            get { return _itemCode; }
            set
            {
                _itemCode = value;
                OnPropertyChanged("ItemCode");
            }
        }

        private string _sellCode;
        /// <summary>
        /// 商家编码
        /// </summary>
        public string SellCode
        {
            get { return _sellCode; }
            set
            {
                _sellCode = value;
                OnPropertyChanged("SellCode");
            }
        }

        private string _itemName;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                OnPropertyChanged("ItemName");
            }
        }


        private string _originalName;
        /// <summary>
        /// 原始名称
        /// </summary>
        public string OriginalName
        {
            get { return _originalName; }
            set
            {
                _originalName = value;
                OnPropertyChanged("OriginalName");
            }
        }


        private string _status;
        /// <summary>
        /// 最新订单状态描述
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        private string _dlyBillNo;
        /// <summary>
        /// 快递单号
        /// </summary>
        public string DlyBillNo
        {
            get { return _dlyBillNo; }
            set
            {
                _dlyBillNo = value;
                OnPropertyChanged("DlyBillNo");
            }
        }

        private string _templateName;
        /// <summary>
        /// 打印模板名称
        /// </summary>
        public string TemplateName
        {
            get { return _templateName; }
            set
            {
                _templateName = value;
                OnPropertyChanged("TemplateName");
            }
        }



        /// <summary>
        /// AdjustPrice, DiscountFee and the refund fields below raise no notification, so changing
        /// them after binding does not refresh a bound view.
        /// </summary>
        public double AdjustPrice { get; set; }

        public double DiscountFee { get; set; }

        public string RefundState { get; set; }
        public string RefundStateDesc { get; set; }

        public string ItemMeal { get; set; }

        public string TaobaoSkuId { get; set; } 

        public string No { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field shallowly, including those declared in Selectable.
        /// The fields declared here are all strings or value types, so setting a property on the
        /// clone leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
