/*
 * Holds bindable state for one shop's delivery run: the shop id, type and name, the trades being
 * delivered, a progress maximum and current value, a completion flag and an advanced-delivery
 * flag. Each setter stores the value and raises PropertyChanged through BaseView, passing the
 * property's own name as a string. If a property is renamed, that string must change with it. The
 * class differs from DownLoadTradeModel in two ways: it holds an ObservableCollection, and it has
 * the IsAdvance flag.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class DeliveryTradesModel : BaseView
    {
        private int _shopId;
        /// <summary>
        /// ShopType here is a string, while other models in this namespace use the ShopType enum.
        /// </summary>
        private string _shopType;
        private string _shopName;
        private bool _isComplate;
        /// <summary>
        /// Because this is an ObservableCollection, adding or removing trades inside it notifies
        /// bound lists directly. The Trades notification itself fires only when the whole
        /// collection is replaced.
        /// </summary>
        private ObservableCollection<Trade> _trades;
        /// <summary>
        /// Maximum and Value are stored as given, with no clamping. For example, to show 3 of 10
        /// trades done, set Maximum to 10 and Value to 3; keeping Value within 0..Maximum is the
        /// caller's job.
        /// </summary>
        private int _maximum;
        private int _value;
        private bool _isAdvance;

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
        public ObservableCollection<Trade> Trades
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

        /// <summary>
        /// 是否有高级发货
        /// </summary>
        public bool IsAdvance
        {
            get { return _isAdvance; }
            set
            {
                _isAdvance = value;
                this.OnPropertyChanged("IsAdvance");
            }
        }
    }
}
