/*
 * Holds one shop trade as a bindable model. Most stored fields sit behind a property whose setter
 * calls OnPropertyChanged from Selectable, and a few read-only properties build display text from
 * other fields. The model also carries per-trade error state, which DevExpress editors read
 * through GetError and GetPropertyError, and an OnErrorEvent that fires whenever TradeNo is
 * assigned. Clone builds a new trade from one fixed list of properties. CopyValue overwrites this
 * trade from another one using a different list, and shares its Orders collection.
 * ClearDefaultProperty and ClearProperty reset carrier, waybill and print fields, and the first of
 * them resets more than the second.
 */
namespace ZENRIREN.DoMain.Model.Shop
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Infrastructure.Domain;
    using Enum;
    using ZENRIREN.DoMain.Infrastructure.SelectBase;
    using ZENRIREN.DoMain.Model.Utility;
    using ZENRIREN.Utility;

    /// <summary>
    /// IDXDataErrorInfo lets DevExpress editors ask for row and cell errors. ICloneable is served
    /// by Clone and ICopyValue&lt;HistoryTrade&gt; by CopyValue. Serializable means binary
    /// serialization walks every field of the object graph, so every field type reached from here
    /// must be serializable as well.
    /// </summary>
    [Serializable]
    public class HistoryTrade : Selectable, IDXDataErrorInfo, ICloneable, ZENRIREN.DoMain.Infrastructure.ErrorBase.IErrorMessage, IIdentifier<int>, IBaseState, ICopyValue<HistoryTrade>
    {
        /// <summary>
        /// Leaves every field at its default. Strings are null, except DlyBillNo, which reads back
        /// as empty. Orders reads as an empty collection, and dates hold DateTime.MinValue, whose
        /// year 1 makes PayTimes return an empty string.
        /// </summary>
        public HistoryTrade() { }
        #region 收件人信息：1062订单打印备货单显示

        /// <summary>
        /// The six sender fields notify on every assignment, even when the value is unchanged.
        /// Clone and CopyValue both copy all six, and neither clear method touches them.
        /// </summary>
        private string _sendName;
        public string SendName
        {
            get { return _sendName; }
            set { _sendName = value; OnPropertyChanged("SendName"); }
        }

        private string _sendMobile;
        public string SendMobile
        {
            get { return _sendMobile; }
            set { _sendMobile = value; OnPropertyChanged("SendMobile"); }
        }

        private string _sendCity;
        public string SendCity
        {
            get { return _sendCity; }
            set { _sendCity = value; OnPropertyChanged("SendCity"); }
        }

        private string _sendAddress;
        public string SendAddress
        {
            get { return _sendAddress; }
            set { _sendAddress = value; OnPropertyChanged("SendAddress"); }
        }

        private string _sendDistrict;
        public string SendDistrict
        {
            get { return _sendDistrict; }
            set { _sendDistrict = value; OnPropertyChanged("SendDistrict"); }
        }

        private string _sendState;
        public string SendState
        {
            get { return _sendState; }
            set { _sendState = value; OnPropertyChanged("SendState"); }
        }

        /// <summary>
        /// CopyValue carries this flag across, but Clone does not set it, so a cloned trade always
        /// starts with ThreePlTiming false.
        /// </summary>
        private bool threePlTiming;
        public bool ThreePlTiming
        {
            get { return threePlTiming; }
            set
            {
                threePlTiming = value;
                this.OnPropertyChanged("ThreePlTiming");
            }
        }
        #endregion 收件人信息

        /// <summary>
        /// 加密的数据
        /// </summary>
        public string EncryptedData { get; set; }

        /// <summary>
        /// 加密签名
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// 模板URL;
        /// </summary>
        public string TemplateUrl { get; set; }

        /// <summary>
        /// 加密版本;
        /// </summary>
        public string Ver { get; set; }

        /// <summary>
        /// 省[的行政编号；变换地区才用到
        /// </summary>
        public long ProvinceId { get; set; }

        /// <summary>
        /// 市[的行政编号；变换地区才用到
        /// </summary>
        public long CityId { get; set; }

        /// <summary>
        /// 区[的行政编号；变换地区才用到
        /// </summary>
        public long CountyId { get; set; }

        /// <summary>
        /// Clone copies TradeLabel. CopyValue leaves it alone, so after CopyValue the target keeps
        /// its own label.
        /// </summary>
        private string tradeLabel;
        /// <summary>
        /// 备注旗;
        /// </summary>
        public string TradeLabel
        {
            get { return tradeLabel; }
            set
            {
                tradeLabel = value;
                this.OnPropertyChanged("TradeLabel");
            }
        }
        /// <summary>
        /// 物流公司编号(目前只有代销支持物流编号的同步)
        /// </summary>
        public string WuliuId { get; set; }

        /// <summary>
        /// 物流公司代码
        /// </summary>
        public string CpCode { get; set; }

        /// <summary>
        /// IsDelete compares before assigning and raises nothing when the new value equals the old
        /// one. Clone copies it and CopyValue does not.
        /// </summary>
        private bool isDelete;

        public bool IsDelete
        {
            get { return isDelete; }
            set
            {
                if (isDelete != value)
                {
                    isDelete = value;
                    OnPropertyChanged("IsDelete");
                }
            }
        }

        /// <summary>
        /// Clone and CopyValue copy all three invoice strings, and neither ClearDefaultProperty nor
        /// ClearProperty resets them.
        /// </summary>
        private string invoicecontent;

        public string InvoiceContent
        {
            get { return invoicecontent; }
            set
            {
                invoicecontent = value;
                OnPropertyChanged("InvoiceContent");
            }
        }

        private string _invoiceCode;

        public string InvoiceCode
        {
            get { return _invoiceCode; }
            set { _invoiceCode = value; OnPropertyChanged("InvoiceCode"); }
        }

        private string _invoiceTitle;

        public string InvoiceTitle
        {
            get { return _invoiceTitle; }
            set { _invoiceTitle = value; OnPropertyChanged("InvoiceTitle"); }
        }

        /// <summary>
        /// Neither Clone nor CopyValue copies PrintCount, and no clear method resets it. A clone
        /// therefore starts at zero, and CopyValue keeps the target's own count.
        /// </summary>
        private int _printCount;

        public int PrintCount
        {
            get { return _printCount; }
            set
            {
                _printCount = value;
                this.OnPropertyChanged("PrintCount");
            }
        }

        /// <summary>
        /// Both clear methods set this description to an empty string in the same step that sets
        /// DlyBillStatus back to 未打印.
        /// </summary>
        private string _dlyBillStatusDesc;

        public string DlyBillStatusDesc
        {
            get { return _dlyBillStatusDesc; }
            set
            {
                this._dlyBillStatusDesc = value;
                this.OnPropertyChanged("DlyBillStatusDesc");
            }
        }

        private StatusEnum _dlyBillStatus;

        public StatusEnum DlyBillStatus
        {
            get { return _dlyBillStatus; }
            set
            {
                _dlyBillStatus = value;
                this.OnPropertyChanged("DlyBillStatus");
            }
        }

        /// <summary>
        /// Only ClearDefaultProperty resets ShipBillStatus, to 未打印. ClearProperty leaves it as it
        /// was.
        /// </summary>
        private StatusEnum _shipBillStatus;

        public StatusEnum ShipBillStatus
        {
            get { return _shipBillStatus; }
            set
            {
                _shipBillStatus = value;
                this.OnPropertyChanged("ShipBillStatus");
            }
        }

        /// <summary>
        /// Only ClearProperty empties PrintNo. Clone copies it, but CopyValue does not.
        /// </summary>
        string _printNo;

        public string PrintNo
        {
            get { return _printNo; }
            set
            {
                _printNo = value;
                OnPropertyChanged("PrintNo");
            }
        }

        /// <summary>
        /// Rebuilt on every read and never announced through OnPropertyChanged. The mobile number
        /// is used unless it is null, empty or whitespace, in which case ReceiverPhone takes its
        /// place. Example: name "A", mobile "   ", phone "123", state "S", city "C", district "D",
        /// address "X", zip "Z" gives "A，123，S C D X, Z", with full-width commas after the name and
        /// the number and an ASCII comma before the zip.
        /// </summary>
        public string FullAddress
        {
            get { return string.Format("{0}，{1}，{2} {3} {4} {5}, {6}", this.ReceiverName, string.IsNullOrWhiteSpace(this.ReceiverMobile) ? this.ReceiverPhone : this.ReceiverMobile, this.ReceiverState, this.ReceiverCity, this.ReceiverDistrict, this.ReceiverAddress, this.ReceiverZip); }
        }

        /// <summary>
        /// Flag skips both the assignment and the notification when the value is unchanged. Clone
        /// and CopyValue both copy it.
        /// </summary>
        private int _flag;

        /// <summary>
        /// 绿 1 黄 2 红 4
        /// </summary>
        public int Flag
        {
            get { return _flag; }
            set
            {
                if (_flag != value)
                {
                    _flag = value;
                    OnPropertyChanged("Flag");
                }
            }
        }

        /// <summary>
        /// Memo1, Memo2, ExpressMemo and SellerRemark all compare before assigning, so setting the
        /// same text again raises no change notification.
        /// </summary>
        private string _memo1;

        /// <summary>
        /// 卖家备注1
        /// </summary>
        public string Memo1
        {
            get { return _memo1; }
            set
            {
                if (_memo1 != value)
                {
                    _memo1 = value;
                    OnPropertyChanged("Memo1");
                }
            }
        }

        private string _memo2;

        /// <summary>
        /// 卖家备注2
        /// </summary>
        public string Memo2
        {
            get { return _memo2; }
            set
            {
                if (_memo2 != value)
                {
                    _memo2 = value;
                    OnPropertyChanged("Memo2");
                }
            }
        }

        private string _expressMemo;

        /// <summary>
        /// 快递备注
        /// </summary>
        public string ExpressMemo
        {
            get { return _expressMemo; }
            set
            {
                if (_expressMemo != value)
                {
                    _expressMemo = value;
                    OnPropertyChanged("ExpressMemo");
                }
            }
        }

        /// <summary>
        /// Changes to this flag decide whether UrgentDeliveryDisplay is empty.
        /// </summary>
        private bool _isUrgentDelivery;

        /// <summary>
        /// 是否加急
        /// </summary>
        public bool IsUrgentDelivery
        {
            get { return _isUrgentDelivery; }
            set
            {
                _isUrgentDelivery = value;
                OnPropertyChanged("IsUrgentDelivery");
                // UrgentDeliveryDisplay has no setter and no backing field. Bound displays learn
                // that it changed only through this extra notification, and the same happens in
                // the UrgentDeliveryReason setter.
                OnPropertyChanged("UrgentDeliveryDisplay");
            }
        }

        private string _urgentDeliveryReason;

        /// <summary>
        /// 加急原因
        /// </summary>
        public string UrgentDeliveryReason
        {
            get { return _urgentDeliveryReason; }
            set
            {
                _urgentDeliveryReason = value;
                OnPropertyChanged("UrgentDeliveryReason");
                OnPropertyChanged("UrgentDeliveryDisplay");
            }
        }

        private string _urgentDeliveryRequestId;

        /// <summary>
        /// 加急RequestId
        /// </summary>
        public string UrgentDeliveryRequestId
        {
            get { return _urgentDeliveryRequestId; }
            set
            {
                _urgentDeliveryRequestId = value;
                OnPropertyChanged("UrgentDeliveryRequestId");
            }
        }

        private DateTime? _urgentDeliveryTime;

        /// <summary>
        /// 加急时间
        /// </summary>
        public DateTime? UrgentDeliveryTime
        {
            get { return _urgentDeliveryTime; }
            set
            {
                _urgentDeliveryTime = value;
                OnPropertyChanged("UrgentDeliveryTime");
            }
        }

        /// <summary>
        /// Returns an empty string while IsUrgentDelivery is false. Otherwise it returns the reason
        /// when the reason holds non-whitespace text, and the fixed label 加急发货 when the reason is
        /// null or blank. Example: urgent with reason "   " returns 加急发货, and urgent with reason
        /// "缺货" returns "缺货".
        /// </summary>
        public string UrgentDeliveryDisplay
        {
            get
            {
                if (!IsUrgentDelivery)
                {
                    return "";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(UrgentDeliveryReason))
                        return UrgentDeliveryReason;
                    else
                        return "加急发货";
                }
            }
        }


        private string _sellerRemark;

        /// <summary>
        /// 卖家备注.
        /// </summary>
        public string SellerRemark
        {
            get { return _sellerRemark; }
            set
            {
                if (_sellerRemark != value)
                {
                    _sellerRemark = value;
                    OnPropertyChanged("SellerRemark");
                }
            }
        }

        /// <summary>
        /// PayTimes reads PayTime on every access, and ClearDefaultProperty sets it to
        /// TimeService.ServerTime.
        /// </summary>
        private DateTime _payTime;

        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime PayTime
        {
            get { return _payTime; }
            set
            {
                _payTime = value;
                OnPropertyChanged("PayTime");
            }
        }

        /// <summary>
        /// ComplateTime, BuyerName, ConsignTime and LastUpdateTime are auto-properties. Assigning
        /// them raises no change notification.
        /// </summary>
        public DateTime ComplateTime { get; set; }

        private DateTime _createTime;
        /// <summary>
        /// 订单创建(拍下)的时间 
        /// </summary>
        public DateTime CreatedTime
        {
            get { return _createTime; }
            set
            {
                _createTime = value;
                OnPropertyChanged("CreatedTime");
            }
        }

        private string _buyerIdent;

        /// <summary>
        /// 买家账号.
        /// </summary>
        public string BuyerIdent
        {
            get { return _buyerIdent; }
            set
            {
                _buyerIdent = value;
                OnPropertyChanged("BuyerIdent");
            }
        }

        public string BuyerName { get; set; }

        private string _buyerRemark;

        /// <summary>
        /// 买家留言.
        /// </summary>
        public string BuyerRemark
        {
            get { return _buyerRemark; }
            set
            {
                _buyerRemark = value;
                OnPropertyChanged("BuyerRemark");
            }
        }

        private string _receiverAddress;

        /// <summary>
        /// 收件人地址.
        /// </summary>
        public string ReceiverAddress
        {
            get { return _receiverAddress; }
            set
            {
                _receiverAddress = value;
                OnPropertyChanged("ReceiverAddress");
            }
        }

        /// <summary>
        /// FullAddress prefers this mobile number and falls back to ReceiverPhone only when it is
        /// null, empty or whitespace.
        /// </summary>
        private string _receiverMobile;

        /// <summary>
        /// 收件人手机.
        /// </summary>
        public string ReceiverMobile
        {
            get { return _receiverMobile; }
            set
            {
                _receiverMobile = value;
                OnPropertyChanged("ReceiverMobile");
            }
        }

        private string _receiverName;

        /// <summary> 
        /// 收件人姓名.
        /// </summary>
        public string ReceiverName
        {
            get { return _receiverName; }
            set
            {
                _receiverName = value;
                OnPropertyChanged("ReceiverName");
            }
        }

        private string _receiverPhone;

        /// <summary>
        /// 收件人电话.
        /// </summary>
        public string ReceiverPhone
        {
            get { return _receiverPhone; }
            set
            {
                _receiverPhone = value;
                OnPropertyChanged("ReceiverPhone");
            }
        }

        private string _receiverZip;

        /// <summary>
        /// 收件人邮编.
        /// </summary>
        public string ReceiverZip
        {
            get { return _receiverZip; }
            set
            {
                _receiverZip = value;
                this.OnPropertyChanged("ReceiverZip");
            }
        }

        /// <summary>
        /// Clone copies OrderSource and CopyValue does not. The setter skips notification when the
        /// value is unchanged.
        /// </summary>
        private string _orderSource;

        /// <summary>
        /// 订单来源 通过JSON记载淘宝交易唯一标识，或者有赞交易信息
        /// </summary>
        public string OrderSource
        {
            get { return _orderSource; }
            set
            {
                if (_orderSource != value)
                {
                    _orderSource = value;
                    OnPropertyChanged("OrderSource");
                }
            }
        }

        /// <summary>
        /// 交易唯一ID.
        /// </summary>
        public long TradeId { get; set; }

        /// <summary>
        /// 店铺ID.
        /// </summary>
        public int ShopId { get; set; }

        private double _buyerrecvrefund;
        /// <summary>
        /// 买家确认后店铺实收退款.
        /// </summary>
        public double BuyerRecvRefund
        {
            get { return _buyerrecvrefund; }
            set
            {
                _buyerrecvrefund = value;
                OnPropertyChanged("BuyerRecvRefund");
            }
        }

        private double _sellerrecvrefund;

        /// <summary>
        /// 天猫给的售中退款金额.
        /// </summary>
        public double SellerRecvRefund
        {
            get { return _sellerrecvrefund; }
            set
            {
                _sellerrecvrefund = value;
                OnPropertyChanged("SellerRecvRefund");
            }
        }

        private double _totalCash;

        /// <summary>
        /// 总金额
        /// </summary>
        public double TotalCash
        {
            get { return _totalCash; }
            set
            {
                _totalCash = value;
                OnPropertyChanged("TotalCash");
            }
        }

        private double _payfeetotal;

        /// <summary>
        /// 已付款合计(买家账户金额+买家积分金额.
        /// </summary>
        public double PayFeeTotal
        {
            get { return _payfeetotal; }
            set
            {
                _payfeetotal = value;
                OnPropertyChanged("PayFeeTotal");
            }
        }

        private double _payfeepoint;

        /// <summary>
        /// 积分.
        /// </summary>
        public double PayFeePoint
        {
            get { return _payfeepoint; }
            set
            {
                _payfeepoint = value;
                OnPropertyChanged("PayFeePoint");
            }
        }

        /// <summary>
        /// Shows how long ago payment happened as one whole unit: days, otherwise hours, otherwise
        /// minutes, otherwise seconds. A year of 1970 or earlier, or after 3000, counts as no
        /// payment time and gives an empty string. That range covers the DateTime.MinValue default.
        /// </summary>
        public string PayTimes
        {
            get
            {
                if (PayTime.Year <= 1970 || PayTime.Year > 3000)
                {
                    return "";
                }

                // The span is measured against the local clock, DateTime.Now. A PayTime in the
                // future gives a negative span, every component is then below one, and the result
                // is an empty string. The same happens for a span under one second.
                TimeSpan t = DateTime.Now.Subtract(PayTime);
                string timeStr = "";
                // Only the largest non-zero component is shown, and the smaller ones are dropped.
                // Example: 1 day 5 hours ago gives "1 天", and 0 days 3 hours 20 minutes ago gives
                // "3 时".
                if (t.Days > 0)
                {
                    timeStr = t.Days + " 天";
                }
                else if (t.Hours > 0)
                {
                    timeStr = t.Hours + " 时";
                }
                else if (t.Minutes > 0)
                {
                    timeStr = t.Minutes + " 分";
                }
                else if (t.Seconds > 0)
                {
                    timeStr = t.Seconds + " 秒";
                }
                return timeStr;
            }
        }

        /// <summary>
        /// ShopType is an auto-property with no notification. ClearDefaultProperty sets it to
        /// ShopType.CUSTOMER.
        /// </summary>
        public ShopType ShopType { get; set; }

        private string _orderGoodsDesc;

        /// <summary>
        /// 有赞交易商品信息
        /// </summary>
        public string OrderGoodsDesc
        {
            get { return _orderGoodsDesc; }
            set
            {
                if (_orderGoodsDesc != value)
                {
                    _orderGoodsDesc = value;
                    OnPropertyChanged("OrderGoodsDesc");
                }
            }
        }

        /// <summary>
        /// 订单子集合;
        /// </summary>
        private ObservableCollection<Order> _orders;
        /// <summary>
        /// While the backing field is null, each read hands out a new empty collection without
        /// storing it, so items added to that returned collection are not kept. The setter turns
        /// null into an empty collection, so after any assignment every read returns the stored
        /// instance.
        /// </summary>
        public ObservableCollection<Order> Orders
        {
            get
            {
                if (_orders == null)
                    return new ObservableCollection<Order>();
                else
                    return _orders;
            }
            set
            {
                // After this step _orders is never null, which is what lets CopyValue share a
                // collection through this setter.
                if (value == null)
                    _orders = new ObservableCollection<Order>();
                else
                    _orders = value;
                OnPropertyChanged("Orders");
            }
        }

        private string _goodsSellCode;

        /// <summary>
        /// 商品商家编码
        /// </summary>
        public string GoodsSellCode
        {
            get { return _goodsSellCode; }
            set
            {
                _goodsSellCode = value;
                OnPropertyChanged("GoodsSellCode");
            }
        }

        private string _goodsAttr;

        /// <summary>
        /// 商品属性
        /// </summary>
        public string GoodsAttr
        {
            get { return _goodsAttr; }
            set
            {
                _goodsAttr = value;
                OnPropertyChanged("GoodsAttr");
            }
        }

        /// <summary>
        /// RefundStatus, ShipStatus, TotalCash and the other money fields notify on every set,
        /// whether or not the value changed.
        /// </summary>
        private RefundType _refundStatus;
        /// <summary>
        /// 退款处理状态.
        /// </summary>
        public RefundType RefundStatus
        {
            get { return _refundStatus; }
            set
            {
                _refundStatus = value;
                OnPropertyChanged("RefundStatus");
            }
        }

        private string _title;

        /// <summary>
        /// 商品标题.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        private ShipStatusEnum _shipStatus;

        /// <summary>
        /// 发货状态,标识订单物流情况.
        /// </summary>
        public ShipStatusEnum ShipStatus
        {
            get { return _shipStatus; }
            set
            {
                _shipStatus = value;
                OnPropertyChanged("ShipStatus");
            }
        }

        /// <summary>
        /// 优惠金额.
        /// </summary>
        public double DiscountFee { get; set; }

        private double _goodsMoney;

        /// <summary>
        /// 商品金额
        /// </summary>
        public double GoodsMoney
        {
            get { return _goodsMoney; }
            set
            {
                _goodsMoney = value;
                OnPropertyChanged("GoodsMoney");
            }
        }

        /// <summary>
        /// Clone copies GoodsAmount and CopyValue does not, so after CopyValue the target keeps its
        /// own count.
        /// </summary>
        private int _goodAmount;

        /// <summary>
        /// 宝贝种类数目.
        /// </summary>
        public int GoodsAmount
        {
            get { return _goodAmount; }
            set
            {
                _goodAmount = value;
                OnPropertyChanged("GoodsAmount");
            }
        }

        public DateTime ConsignTime { get; set; }

        public DateTime LastUpdateTime { get; set; }

        private string _printer;

        /// <summary>
        /// 打印员
        /// </summary>
        public string Printer
        {
            get { return _printer; }
            set
            {
                _printer = value;
                OnPropertyChanged("Printer");
            }
        }
        private string _tradeNo;

        public string TradeNo
        {
            get { return _tradeNo; }
            set
            {
                _tradeNo = value;
                // Fires on every assignment, without comparing with the old value and before the
                // PropertyChanged notification. Handlers therefore already see the new TradeNo. In
                // Clone the new object has no subscribers yet, so only assignments on an existing
                // trade, such as in CopyValue, reach a handler.
                if (null != OnErrorEvent)
                {
                    OnErrorEvent(this, new EventArgs());
                }
                OnPropertyChanged("TradeNo");
            }
        }

        //(N:没有付款 W：等待发货 S：已经发货 F：交易完成 C交易关闭
        private string _state;

        /// <summary>
        /// 订单状态
        /// </summary>
        public string State
        {
            get { return _state; }
            set
            {
                _state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// TradeStatus is kept apart from the State string. Both clear methods reset State to an
        /// empty string and leave TradeStatus untouched.
        /// </summary>
        private TradeStatus _tradeStatus;

        /// <summary>
        /// 交易状态
        /// </summary>
        public TradeStatus TradeStatus
        {
            get { return _tradeStatus; }
            set
            {
                _tradeStatus = value;
                OnPropertyChanged("TradeStatus");
            }
        }

        private string _stateDesc;

        /// <summary>
        /// 订单状态描述
        /// </summary>
        public string StateDesc
        {
            get { return _stateDesc; }
            set
            {
                _stateDesc = value;
                OnPropertyChanged("StateDesc");
            }
        }

        private string _tradeTypeDesc;

        /// <summary>
        /// 交易类型描述
        /// </summary>
        public string TradeTypeDesc
        {
            get { return _tradeTypeDesc; }
            set
            {
                _tradeTypeDesc = value;
                OnPropertyChanged("TradeTypeDesc");
            }
        }

        private string _tradeType;

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TradeType
        {
            get { return _tradeType; }
            set
            {
                _tradeType = value;
                OnPropertyChanged("TradeType");
            }
        }

        /// <summary>
        /// 订单数量
        /// </summary>
        public int OrderNumbers { get; set; }

        /// <summary>
        /// 备注.
        /// </summary>
        public string TradeMemo { get; set; }

        /// <summary>
        /// ReceiverCity, ReceiverDistrict and ReceiverState skip equal values, unlike ReceiverName,
        /// ReceiverAddress and the phone fields, which notify on every set.
        /// </summary>
        private string _receiverCity;

        /// <summary>
        /// 收件人市.
        /// </summary>
        public string ReceiverCity
        {
            get { return _receiverCity; }
            set
            {
                if (_receiverCity != value)
                {
                    _receiverCity = value;
                    OnPropertyChanged("ReceiverCity");
                }
            }
        }

        private string _receiverDistrict;

        /// <summary>
        /// 收件人区.
        /// </summary>
        public string ReceiverDistrict
        {
            get { return _receiverDistrict; }
            set
            {
                if (_receiverDistrict != value)
                {
                    _receiverDistrict = value;
                    OnPropertyChanged("ReceiverDistrict");
                }
            }
        }

        private string _receiverState;

        /// <summary>
        /// 收件人省份.
        /// </summary>
        public string ReceiverState
        {
            get { return _receiverState; }
            set
            {
                if (_receiverState != value)
                {
                    _receiverState = value;
                    OnPropertyChanged("ReceiverState");
                }
            }
        }

        private string _dlyBillNo;

        /// <summary>
        /// 运单号，物流单编号，修改订单界面可修改
        /// </summary>
        public string DlyBillNo
        {
            // Null is turned into an empty string on both read and write, so DlyBillNo never reads
            // as null. Clone and CopyValue therefore copy an empty string where the source field
            // was null.
            get { return _dlyBillNo ?? ""; }
            set
            {
                _dlyBillNo = value ?? "";
                OnPropertyChanged("DlyBillNo");
            }
        }

        /// <summary>
        /// 邮费（单位：元）
        /// </summary>
        public double TotalPostFee { get; set; }

        private double _postFee;

        /// <summary>
        /// 订单优惠减免金额（单位：元）
        /// </summary>
        public double PostFee
        {
            get { return _postFee; }
            set
            {
                _postFee = value;
                OnPropertyChanged("PostFee");
            }
        }

        /// <summary>
        /// (Y 卖家包邮 N 卖家不包邮 G 三方物流)
        /// </summary>
        public string TransportType { get; set; }

        private string _logistics;

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string Logistics
        {
            get { return _logistics; }
            set
            {
                _logistics = value;
                OnPropertyChanged("Logistics");
            }
        }

        private string _invoiceTemplateName;

        /// <summary>
        /// 发票模板名称
        /// </summary>
        public string InvoiceTemplateName
        {
            get { return _invoiceTemplateName; }
            set
            {
                _invoiceTemplateName = value;
                OnPropertyChanged("InvoiceTemplateName");
            }
        }

        private string _templateName;

        /// <summary>
        /// 模板名称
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
        /// Clone copies BaseState and CopyValue does not.
        /// </summary>
        private BaseState _baseState;
        public BaseState BaseState
        {
            get { return _baseState; }
            set
            {
                _baseState = value;
                this.OnPropertyChanged("BaseState");
            }
        }

        /// <summary>
        /// IsDemo is copied by Clone and by CopyValue.
        /// </summary>
        private bool _isDemo;//是否为演示数据

        public bool IsDemo
        {
            get { return _isDemo; }
            set
            {
                _isDemo = value;
                this.OnPropertyChanged("IsDemo");
            }
        }
        /// <summary>
        /// IsError gates both IDXDataErrorInfo methods, which leave ErrorInfo untouched while it is
        /// false. Neither Clone nor CopyValue copies IsError or ErrorMessage. A clone starts
        /// without error state, and CopyValue keeps the target's own.
        /// </summary>
        private bool _isError;

        public bool IsError
        {
            get { return _isError; }
            set
            {
                _isError = value;
                this.OnPropertyChanged("IsError");
            }
        }
        private string _errorMessage;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                this.OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// The list reference is stored as given and may be null. Clone and CopyValue do not copy
        /// it, and the clear methods do not reset it.
        /// </summary>
        private List<string> _dlyInfos;

        public List<string> DlyInfos
        {
            get { return _dlyInfos; }
            set
            {
                _dlyInfos = value;
                this.OnPropertyChanged("DlyInfos");
            }
        }

        /// <summary>
        /// Row-level error lookup for IDXDataErrorInfo. When IsError is true, it reports
        /// ErrorMessage as a warning for the whole trade. Otherwise it returns without writing, so
        /// info keeps whatever the caller put in it.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            if (!IsError)
                return;
            SetErrorInfo(info, ErrorMessage, ErrorType.Warning);
        }

        /// <summary>
        /// Writes both the text and the type together, so a null ErrorMessage still marks the entry
        /// as a warning with empty text.
        /// </summary>
        private void SetErrorInfo(ErrorInfo info, string errorText, ErrorType errorType)
        {
            info.ErrorText = errorText;
            info.ErrorType = errorType;
        }

        /// <summary>
        /// Cell-level error lookup. Only the TradeNo column gets the warning, with the same
        /// ErrorMessage as the row. The name is compared exactly, so every other property name,
        /// including "tradeNo", gets nothing.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (!IsError)
                return;

            if (propertyName == "TradeNo")
                SetErrorInfo(info, ErrorMessage, ErrorType.Warning);
        }

        /// <summary>
        /// Builds a new trade through its property setters, so each assignment raises notifications
        /// on an object nobody listens to yet. Fields outside the initializer keep their defaults
        /// in the copy. These include ThreePlTiming, PrintCount, Id, IsError, ErrorMessage,
        /// DlyInfos, NewDlyBillNo, TemporaryField, EncryptedData, Signature, TemplateUrl, Ver,
        /// PROMISEDELIVERY and the TIMED_DELIVERY through SVC_RECEIVER_PAY strings.
        /// </summary>
        public object Clone()
        {
            if (this.Orders == null)
                this.Orders = new ObservableCollection<Order>();

            // ObservableCollection has no Clone member of its own, so this call resolves to an
            // extension method from the imported namespaces. Whatever it returns becomes the new
            // trade's Orders, and the setter turns a null result into an empty collection.
            var orders = this.Orders.Clone();

            return new HistoryTrade
            {
                Title = Title,
                GoodsAmount = GoodsAmount,
                TradeId = TradeId,
                ShipStatus = ShipStatus,
                Orders = orders,

                WuliuId = WuliuId,
                BaseState = BaseState,
                CpCode = CpCode,
                IsDelete = IsDelete,
                DlyBillStatusDesc = DlyBillStatusDesc,
                DlyBillStatus = DlyBillStatus,
                ShipBillStatus = ShipBillStatus,
                PrintNo = PrintNo,
                Memo1 = Memo1,
                Memo2 = Memo2,
                ExpressMemo = ExpressMemo,
                IsUrgentDelivery = IsUrgentDelivery,
                UrgentDeliveryReason = UrgentDeliveryReason,
                UrgentDeliveryRequestId = UrgentDeliveryRequestId,
                UrgentDeliveryTime = UrgentDeliveryTime,
                SellerRemark = SellerRemark,
                PayTime = PayTime,
                ComplateTime = ComplateTime,
                CreatedTime = CreatedTime,
                BuyerIdent = BuyerIdent,
                BuyerName = BuyerName,
                BuyerRemark = BuyerRemark,
                ReceiverAddress = ReceiverAddress,
                ReceiverMobile = ReceiverMobile,
                ReceiverName = ReceiverName,
                ReceiverPhone = ReceiverPhone,
                ReceiverZip = ReceiverZip,
                ShopId = ShopId,
                BuyerRecvRefund = BuyerRecvRefund,
                SellerRecvRefund = SellerRecvRefund,
                TotalCash = TotalCash,
                PayFeeTotal = PayFeeTotal,
                PayFeePoint = PayFeePoint,
                ShopType = ShopType,
                OrderGoodsDesc = OrderGoodsDesc,
                GoodsSellCode = GoodsSellCode,
                GoodsAttr = GoodsAttr,
                ConsignTime = ConsignTime,
                LastUpdateTime = LastUpdateTime,
                Printer = this.Printer,
                TradeNo = TradeNo,
                State = State,
                TradeStatus = TradeStatus,
                StateDesc = StateDesc,
                TradeTypeDesc = TradeTypeDesc,
                TradeType = TradeType,
                OrderNumbers = OrderNumbers,
                TradeMemo = TradeMemo,
                ReceiverCity = ReceiverCity,
                ReceiverDistrict = ReceiverDistrict,
                ReceiverState = ReceiverState,
                DlyBillNo = DlyBillNo,
                TotalPostFee = TotalPostFee,
                PostFee = PostFee,
                TransportType = TransportType,
                Logistics = this.Logistics,
                TemplateName = this.TemplateName,
                RouteCode = RouteCode,
                ShippingBranchName = ShippingBranchName,
                MailnoPosition = MailnoPosition,
                PackageCenterCode = PackageCenterCode,
                PackageCenterName = PackageCenterName,
                CodeValue = CodeValue,
                CodeTitle = CodeTitle,
                SVC_COD = SVC_COD,
                SVCPROMISEDELIVERY = this.SVCPROMISEDELIVERY,
                InvoiceTemplateName = InvoiceTemplateName,

                Flag = Flag,

                ProvinceId = ProvinceId,
                CityId = CityId,
                CountyId = CountyId,
                GoodsMoney = GoodsMoney,
                TradeLabel = TradeLabel,
                OrderSource = OrderSource,
                DiscountFee = DiscountFee,
                SendState = SendState,
                SendAddress = SendAddress,
                SendCity = SendCity,
                SendDistrict = SendDistrict,
                SendMobile = SendMobile,
                SendName = SendName,
                IsDemo = IsDemo,
                InvoiceContent = InvoiceContent,
                InvoiceCode = InvoiceCode,
                InvoiceTitle = InvoiceTitle,
            };

        }

        /// <summary>
        /// 路由编码条码
        /// </summary>
        public string RouteCode { get; set; }
        /// <summary>
        /// 营业网点名称
        /// </summary>
        public string ShippingBranchName { get; set; }
        /// <summary>
        /// 面单地址
        /// </summary>
        public string MailnoPosition { get; set; }
        /// <summary>
        /// 所属集包地
        /// </summary>
        public string PackageCenterCode { get; set; }
        /// <summary>
        /// 集包地全称
        /// </summary>
        public string PackageCenterName { get; set; }


        /// <summary>
        /// 编号值
        /// </summary>
        public string CodeValue { get; set; }
        /// <summary>
        /// 编号名称
        /// </summary>
        public string CodeTitle { get; set; }

        /// <summary>
        /// 代收货款
        /// </summary>
        public string SVC_COD { get; set; }

        /// <summary>
        /// 派件时限
        /// </summary>
        public string SVCPROMISEDELIVERY { get; set; }

        /// <summary>
        /// 定时派送
        /// </summary>
        public string TIMED_DELIVERY { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string PAYMENT_TYPE { get; set; }

        /// <summary>
        /// 保价费
        /// </summary>
        public string SVC_INSURE { get; set; }

        /// <summary>
        /// 重货运费
        /// </summary>
        public string DELIVERY_HEAVY { get; set; }

        /// <summary>
        /// 优先派件
        /// </summary>
        public string SVC_PRIOR_DELIVERY { get; set; }

        /// <summary>
        /// VIP服务
        /// </summary>
        public string SVC_VIP { get; set; }

        /// <summary>
        /// 到付返现
        /// </summary>
        public string SVC_RECEIVER_PAY { get; set; }

        /// <summary>
        /// This is a separate property from SVCPROMISEDELIVERY. Both clear methods empty this one,
        /// while Clone copies only SVCPROMISEDELIVERY.
        /// </summary>
        public string PROMISEDELIVERY { get; set; }

        /// <summary>
        /// Overwrites this trade from value through the setters, so each assignment raises its
        /// notifications here. Identity and several shop fields are left alone: TradeId, ShopId,
        /// Id, Title, GoodsAmount, BaseState, CpCode, IsDelete, PrintNo, the waybill routing
        /// strings, InvoiceTemplateName, GoodsMoney, TradeLabel, OrderSource and DiscountFee all
        /// keep their current values. A null value throws on the first read.
        /// </summary>
        public void CopyValue(HistoryTrade value)
        {
            ShipStatus = value.ShipStatus;
            // Shares value's collection instead of copying it. Both trades then hold the same
            // instance, so a later add or remove shows in both. If value's backing field is null,
            // this trade receives the fresh empty collection that value's getter returns.
            Orders = value.Orders;
            WuliuId = value.WuliuId;
            DlyBillStatusDesc = value.DlyBillStatusDesc;
            DlyBillStatus = value.DlyBillStatus;
            ShipBillStatus = value.ShipBillStatus;
            Memo1 = value.Memo1;
            Memo2 = value.Memo2;
            ExpressMemo = value.ExpressMemo;
            IsUrgentDelivery = value.IsUrgentDelivery;
            UrgentDeliveryReason = value.UrgentDeliveryReason;
            UrgentDeliveryRequestId = value.UrgentDeliveryRequestId;
            UrgentDeliveryTime = value.UrgentDeliveryTime;
            SellerRemark = value.SellerRemark;
            PayTime = value.PayTime;
            ComplateTime = value.ComplateTime;
            CreatedTime = value.CreatedTime;
            BuyerIdent = value.BuyerIdent;
            BuyerName = value.BuyerName;
            BuyerRemark = value.BuyerRemark;
            ReceiverAddress = value.ReceiverAddress;
            ReceiverMobile = value.ReceiverMobile;
            ReceiverName = value.ReceiverName;
            ReceiverPhone = value.ReceiverPhone;
            ReceiverZip = value.ReceiverZip;
            BuyerRecvRefund = value.BuyerRecvRefund;
            SellerRecvRefund = value.SellerRecvRefund;
            TotalCash = value.TotalCash;
            PayFeeTotal = value.PayFeeTotal;
            PayFeePoint = value.PayFeePoint;
            ShopType = value.ShopType;
            OrderGoodsDesc = value.OrderGoodsDesc;
            GoodsSellCode = value.GoodsSellCode;
            GoodsAttr = value.GoodsAttr;
            ConsignTime = value.ConsignTime;
            LastUpdateTime = value.LastUpdateTime;
            this.Printer = value.Printer;
            // The TradeNo setter raises OnErrorEvent here, and handlers see only the fields above
            // already updated. The fields below still hold their old values at that point.
            TradeNo = value.TradeNo;
            State = value.State;
            TradeStatus = value.TradeStatus;
            StateDesc = value.StateDesc;
            TradeTypeDesc = value.TradeTypeDesc;
            TradeType = value.TradeType;
            OrderNumbers = value.OrderNumbers;
            TradeMemo = value.TradeMemo;
            ReceiverCity = value.ReceiverCity;
            ReceiverDistrict = value.ReceiverDistrict;
            ReceiverState = value.ReceiverState;
            DlyBillNo = value.DlyBillNo;
            TotalPostFee = value.TotalPostFee;
            PostFee = value.PostFee;
            TransportType = value.TransportType;
            this.Logistics = value.Logistics;
            TemplateName = value.TemplateName;
            // The three region ids are plain auto-properties. They are copied without
            // notification, in the same way that Clone copies them.
            ProvinceId = value.ProvinceId;

            CityId = value.CityId;

            CountyId = value.CountyId;

            Flag = value.Flag;

            // ThreePlTiming is copied here even though Clone does not set it.
            ThreePlTiming = value.ThreePlTiming;

            SendState = value.SendState;
            SendAddress = value.SendAddress;
            SendCity = value.SendCity;
            SendDistrict = value.SendDistrict;
            SendMobile = value.SendMobile;
            SendName = value.SendName;

            IsDemo = value.IsDemo;
            InvoiceContent = value.InvoiceContent;
            InvoiceCode = value.InvoiceCode;
            InvoiceTitle = value.InvoiceTitle;
        }

        /// <summary>
        /// 清理因物流公司的更改而产生的物流相关数据
        /// </summary>
        public void ClearDefaultProperty()
        {
            //清理模板
            this.TemplateName = string.Empty;

            //清除物流公司映射

            this.Logistics = string.Empty;
            // CpCode, MailnoPosition and the routing strings below are auto-properties, so
            // clearing them raises no change notification.
            this.CpCode = string.Empty;


            //清理物流单号

            this.DlyBillNo = string.Empty;

            // Besides the logistics data, ClearDefaultProperty resets the shop type, order state,
            // print and ship status, goods description and timestamps. This leaves the trade like
            // a fresh customer-entered one.
            this.ShopType = ShopType.CUSTOMER;
            //订单状态
            this.State = "";
            this.DlyBillStatus = StatusEnum.未打印;
            this.DlyBillStatusDesc = "";
            this.StateDesc = "";
            this.OrderGoodsDesc = "";

            // All three timestamps move to TimeService.ServerTime. PayTimes afterwards measures
            // from that server time against the local clock.
            this.PayTime = TimeService.ServerTime;
            this.CreatedTime = TimeService.ServerTime;
            this.LastUpdateTime = TimeService.ServerTime;

            this.MailnoPosition = "";

            this.ShipBillStatus = StatusEnum.未打印;
            // ShipStatus is set to 不发货 here, and only ClearDefaultProperty changes it.
            this.ShipStatus = ShipStatusEnum.不发货;

            this.RouteCode = "";
            this.ShippingBranchName = "";
            this.MailnoPosition = "";
            this.PackageCenterCode = "";
            this.PackageCenterName = "";
            this.CodeValue = "";
            this.CodeTitle = "";
            this.SVC_COD = "";
            this.PROMISEDELIVERY = "";
        }

        /// <summary>
        /// A narrower reset of carrier and print data. Unlike ClearDefaultProperty it also empties
        /// NewDlyBillNo and PrintNo. It leaves ShopType, StateDesc, OrderGoodsDesc, ShipBillStatus,
        /// ShipStatus and every timestamp as they are.
        /// </summary>
        public void ClearProperty()
        {
            this.TemplateName = string.Empty;
            this.Logistics = string.Empty;
            this.CpCode = string.Empty;
            //清理物流单号

            this.DlyBillNo = string.Empty;
            // NewDlyBillNo is cleared alongside DlyBillNo, and only by this method.
            this.NewDlyBillNo = string.Empty;

            this.State = "";
            this.DlyBillStatus = StatusEnum.未打印;
            this.DlyBillStatusDesc = "";
            this.MailnoPosition = "";

            this.RouteCode = "";
            this.ShippingBranchName = "";
            this.MailnoPosition = "";
            this.PackageCenterCode = "";
            this.PackageCenterName = "";
            this.CodeValue = "";
            this.CodeTitle = "";
            this.SVC_COD = "";
            this.PrintNo = "";

            this.PROMISEDELIVERY = "";
        }
        #region IBaseState 成员

        /// <summary>
        /// Identifier required by IIdentifier&lt;int&gt;. Neither Clone nor CopyValue copies it, so
        /// a clone's Id is zero.
        /// </summary>
        public int Id { get; set; }

        #endregion IBaseState 成员

        /// <summary>
        /// In this class only the TradeNo setter raises this event, with the trade as sender and an
        /// empty EventArgs.
        /// </summary>
        public event EventHandler OnErrorEvent;

        /// <summary>
        /// TemporaryField is never copied by Clone or CopyValue and never cleared by either clear
        /// method.
        /// </summary>
        private string _temporaryField;

        public string TemporaryField
        {
            get { return _temporaryField; }
            set
            {
                _temporaryField = value;
                OnPropertyChanged("TemporaryField");
            }
        }


        /// <summary>
        /// Unlike DlyBillNo, NewDlyBillNo stores null as given. It is emptied only by ClearProperty
        /// and is not copied by Clone or CopyValue.
        /// </summary>
        private string _newDlyBillNo;

        public string NewDlyBillNo
        {
            get { return _newDlyBillNo; }
            set
            {
                _newDlyBillNo = value;
                this.OnPropertyChanged("NewDlyBillNo");
            }
        }
    }
}
