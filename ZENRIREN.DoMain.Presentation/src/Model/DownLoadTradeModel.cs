/*
 * Holds bindable progress state for downloading one shop's trades: the shop id, type and name, the
 * downloaded trades, a completion flag, and a progress maximum and value. Each setter stores the
 * value and raises a notification through BaseView, using the property name as a literal string.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class DownLoadTradeModel : BaseView
    {
        private int _shopId;
        private string _shopType;
        private string _shopName;
        private bool _isComplate;
        /// <summary>
        /// A plain List raises no collection notifications. Adding trades to the existing list
        /// updates no binding, so assign a new list to Trades when views must refresh.
        /// </summary>
        private List<Trade> _trades;
        /// <summary>
        /// Maximum and Value are independent and unchecked. For example, Maximum 0 with Value 0 is
        /// stored as is, and how that renders is left to the bound progress control.
        /// </summary>
        private int _maximum;
        private int _value;

        /// <summary>
        /// 店铺Id
        /// </summary>
        public int ShopId
        {
            get { return _shopId; }
            set
            {
                _shopId = value;
                this.OnPropertyChanged("ShopId");
            }
        }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public string ShopType
        {
            get { return _shopType; }
            set
            {
                _shopType = value;
                this.OnPropertyChanged("ShopType");
            }
        }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName
        {
            get { return _shopName; }
            set
            {
                _shopName = value;
                this.OnPropertyChanged("ShopName");
            }
        }

        /// <summary>
        /// 是否完成
        /// </summary>
        public bool IsComplate
        {
            get { return _isComplate; }
            set
            {
                _isComplate = value;
                this.OnPropertyChanged("IsComplate");
            }
        }

        /// <summary>
        /// 订单集合
        /// </summary>
        public List<Trade> Trades
        {
            get { return _trades; }
            set
            {
                _trades = value;
                this.OnPropertyChanged("Trades");
            }
        }

        /// <summary>
        /// 进度条最大值
        /// </summary>
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                this.OnPropertyChanged("Maximum");
            }
        }

        /// <summary>
        /// 进度条进度值
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                this.OnPropertyChanged("Value");
            }
        }
    }
}
