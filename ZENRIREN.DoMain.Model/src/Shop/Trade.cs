/*
 * Holds one shop trade for display and printing: receiver, sender, payment, invoice, logistics and
 * waybill data, with most setters raising OnPropertyChanged by name so bound views refresh.
 * Several read-only or recomputing properties build display text on every read: masked receiver
 * name, address and mobile for TB and TBFX trades, a combined shipping address, urgent-delivery
 * text, and elapsed or remaining times. Clone builds a new trade from a listed set of properties,
 * CopyValue overwrites an existing trade from another one, and two Clear methods reset waybill and
 * print fields. Error display goes through the DevExpress IDXDataErrorInfo methods, which report
 * ErrorMessage only while IsError is true, and the TradeNo setter raises OnErrorEvent so
 * subscribers can react to a new trade number.
 */
using System;
using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Infrastructure.ErrorBase;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.ObjectModel;
using ZENRIREN.Utility;
using ZENRIREN.DoMain.Infrastructure.SelectBase;
using ZENRIREN.DoMain.Model.Utility;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Combines selection (IsSelected comes from Selectable), DevExpress error reporting, cloning
    /// and value copying in one bindable model. The string passed to each OnPropertyChanged call
    /// must match the property name exactly, because listeners find the changed property by that
    /// name.
    /// </summary>
    [Serializable]
    public class Trade : Selectable, IDXDataErrorInfo, ICloneable, IErrorMessage, IIdentifier<int>, IBaseState, ICopyValue<Trade>
    {  
        #region  属性
       
        /// <summary>
        /// 打印编码字段
        /// </summary>
        private string _printNo;

        /// <summary>
        /// 交易明细
        /// </summary>
        public TradeDetail TradeDetail { get;set; }

        /// <summary>
        /// 收件人姓名是否可见
        /// </summary>
        private bool _isTempReceiverName;
        /// <summary>
        /// Visibility flag paired with TempReceiverName; the masking getter below never reads it,
        /// so it only holds and announces whatever a caller stores. The same holds for
        /// IsTempReceiverAddress and IsTempReceiverMobile, and Clone does not copy any of the
        /// three.
        /// </summary>
        public bool IsTempReceiverName
        {
            get { return _isTempReceiverName; }
            set { _isTempReceiverName = value; OnPropertyChanged("IsTempReceiverName"); }
        }
        /// <summary>
        /// 订单中收件人姓名密文显示
        /// </summary>
        private string _tempReceiverName;
        public string TempReceiverName
        {
            // Every branch below assigns _tempReceiverName before returning, so a value stored
            // through the setter is replaced on the next read; the result always follows the
            // current ReceiverName, ShopType and TradeMemo. ShopType and TradeMemo are
            // auto-properties without notification, and ReceiverName announces only itself, so
            // nothing tells a bound view to re-read this property when they change.
            get {
                if (ShopType == ShopType.TB || ShopType == ShopType.TBFX)
                {
                    // Masking needs TradeMemo to equal the empty string exactly; a null memo does
                    // not match and falls to the else branch, which returns the plain name.
                    if (TradeMemo == "")
                    {
                        // Blank names and names of a single character pass through unmasked,
                        // because nothing follows the first character.
                        if (!string.IsNullOrWhiteSpace(ReceiverName) && ReceiverName.Length > 1)
                        {
                            // The text to hide is everything after the first character. Example:
                            // "ABC" gives the tail "BC", which is longer than one character, so
                            // the result is "A**"; "AB" gives the tail "B" and the result "A*".
                            // Any tail longer than one character becomes exactly two stars, so a
                            // five-character name also comes out three characters long.
                            string file = ReceiverName.Substring(1);
                            // Replace substitutes the tail wherever that text occurs in the name,
                            // scanning from the start, rather than cutting at a fixed position.
                            _tempReceiverName = ReceiverName.Replace(file, file.Length<=1?"*":"**");
                        }
                        else
                        {
                            _tempReceiverName = ReceiverName;
                        }
                    }
                    else
                    {
                        _tempReceiverName = ReceiverName;
                    }
                }
                else
                {
                    _tempReceiverName = ReceiverName;
                }
                return _tempReceiverName; 
            }
            // Stores and announces a value, but the getter overwrites the field on every read, so
            // readers never get this stored value back.
            set { _tempReceiverName = value; OnPropertyChanged("TempReceiverName"); }
        }

        /// <summary>
        /// 收件人地址是否可见
        /// </summary>
        private bool _isTempReceiverAddress;
        /// <summary>
        /// Flag paired with TempReceiverAddress; the address getter does not read it.
        /// </summary>
        public bool IsTempReceiverAddress
        {
            get { return _isTempReceiverAddress; }
            set { _isTempReceiverAddress = value; OnPropertyChanged("IsTempReceiverAddress"); }
        }

        /// <summary>
        /// 订单中收件人地址密文显示
        /// </summary>
        private string _tempReceiverAddress;
        public string TempReceiverAddress
        {
            // Unlike the name getter, the TB/TBFX branch with an empty memo does not assign
            // _tempReceiverAddress when the address is blank or has four or fewer characters. The
            // getter then returns whatever was last stored, either by the setter or by an earlier
            // read of a longer address.
            get {
                if (ShopType == ShopType.TB || ShopType == ShopType.TBFX)
                {
                    if (TradeMemo == "")
                    {
                        // The Length > 4 test makes Length - 4 at least 1, so the substring below
                        // always starts inside the string and its three characters end before the
                        // last one.
                        if (!string.IsNullOrWhiteSpace(ReceiverAddress) && ReceiverAddress.Length > 4)
                        {
                            // Takes the three characters just before the final one. Example:
                            // "ABCDEFG" has length 7, Substring(3, 3) is "DEF", and the result is
                            // "ABC***G".
                            string file = ReceiverAddress.Substring(ReceiverAddress.Length - 4, 3);
                            // Replace acts on every occurrence of those three characters, wherever
                            // they appear in the address, not only the one near the end.
                            _tempReceiverAddress = ReceiverAddress.Replace(file, "***");
                        }
                    }
                    else
                    {
                        // A non-empty or null TradeMemo on a TB or TBFX trade shows the full
                        // address.
                        _tempReceiverAddress = ReceiverAddress;
                    }
                }
                else
                {
                    // Trades of any other shop type are never masked.
                    _tempReceiverAddress = ReceiverAddress;
                }
                return _tempReceiverAddress; 
            }
            // A stored value is returned only in the unmasked-but-unassigned case described above;
            // every other branch overwrites it on read.
            set { _tempReceiverAddress = value; OnPropertyChanged("TempReceiverAddress"); }
        }

        /// <summary>
        /// 启门状态
        /// </summary>
        public QiMenStatus QiMenStatus{ get; set; }

        /// <summary>
        /// 收件人手机、固话是否可见
        /// </summary>
        private bool _isTempReceiverMobile;
        /// <summary>
        /// Flag paired with TempReceiverMobile; the mobile getter does not read it.
        /// </summary>
        public bool IsTempReceiverMobile
        {
            get {return _isTempReceiverMobile;}
            set { _isTempReceiverMobile = value; OnPropertyChanged("IsTempReceiverMobile"); }
        }

        /// <summary>
        /// 订单信息是否修改
        /// </summary>
        public bool IsEdit { get; set; }

        /// <summary>
        /// 订单中收件人手机密文显示
        /// </summary>
        private string _tempReceiverMobile;
        public string TempReceiverMobile
        {
            get
            {
                // Same pattern as the address: masking only for TB and TBFX trades whose TradeMemo
                // is exactly empty.
                if (ShopType == ShopType.TB || ShopType == ShopType.TBFX)
                {
                    if (TradeMemo == "")
                    {
                        // Numbers that are blank or shorter than 11 characters leave
                        // _tempReceiverMobile unassigned, so the last stored value is returned
                        // instead of the current ReceiverMobile.
                        if (!string.IsNullOrWhiteSpace(ReceiverMobile) && ReceiverMobile.Length >= 11)
                        {
                            // Hides the fourth to seventh characters. Example: "12345678901" gives
                            // Substring(3, 4) = "4567" and the result "123****8901". The substring
                            // itself needs only seven characters; the 11-character test is
                            // stricter than that.
                            string file = ReceiverMobile.Substring(3, 4);
                            // As with the address, Replace masks every occurrence of the four
                            // characters, not just the one at index 3.
                            _tempReceiverMobile = ReceiverMobile.Replace(file, "****");
                        }
                    }
                    else
                    {
                        _tempReceiverMobile = ReceiverMobile;
                    }
                }
                else
                {
                    // Non-TB shop types show the plain mobile.
                    _tempReceiverMobile = ReceiverMobile;
                }
                return _tempReceiverMobile;
            }
            // The stored value survives a read only in the unassigned case above.
            set { _tempReceiverMobile = value; OnPropertyChanged("TempReceiverMobile"); }
        }

        /// <summary>
        /// 寄件人名称
        /// </summary>
        private string _sendName;
        /// <summary>
        /// The six sender fields are plain notifying properties with no checks; Clone and CopyValue
        /// both carry all six.
        /// </summary>
        public string SendName
        {
            get { return _sendName; }
            set { _sendName = value; OnPropertyChanged("SendName"); }
        }
        /// <summary>
        /// 寄件人手机
        /// </summary>
        private string _sendMobile;
        public string SendMobile {
            get { return _sendMobile; }
            set { _sendMobile = value; OnPropertyChanged("SendMobile"); }
        }
        /// <summary>
        /// 寄件人城市
        /// </summary>
        private string _sendCity;
        public string SendCity {
            get { return _sendCity; }
            set { _sendCity = value; OnPropertyChanged("SendCity"); }
        }

        /// <summary>
        /// 短信发送次数
        /// </summary>
        private int _sendSMSTimes;
        /// <summary>
        /// SMS send count; neither Clone nor CopyValue copies it, so a cloned trade starts at zero.
        /// </summary>
        public int SendSMSTimes
        {
            get { return _sendSMSTimes; }
            set
            {
                // Notifies only when the count actually changes, unlike most setters here, which
                // notify on every assignment.
                if (_sendSMSTimes != value)
                {
                    _sendSMSTimes = value;
                    OnPropertyChanged("SendSMSTimes");
                }
            }
        }

        /// <summary>
        /// 发件地址
        /// </summary>
        private string _sendAddress;
        public string SendAddress 
        {
            get { return _sendAddress; }
            set { _sendAddress = value; OnPropertyChanged("SendAddress"); }
        }
        /// <summary>
        /// 发件区域
        /// </summary>
        private string _sendDistrict;
        public string SendDistrict {
            get { return _sendDistrict; }
            set { _sendDistrict = value; OnPropertyChanged("SendDistrict"); }
        }
        /// <summary>
        /// 发件省份
        /// </summary>
        private string _sendState;
        public string SendState {
            get { return _sendState; }
            set { _sendState = value; OnPropertyChanged("SendState"); }
        }
        /// <summary>
        /// 是否3PL物流订单下传
        /// </summary>
        private bool _threePlTiming;
        /// <summary>
        /// CopyValue copies this flag but Clone does not set it, so a cloned trade starts with
        /// false.
        /// </summary>
        public bool ThreePlTiming
        {
            get { return _threePlTiming; }
            set { _threePlTiming = value; OnPropertyChanged("ThreePlTiming"); }
        }
        /// <summary>
        /// 接口发货参数（加密数据）
        /// </summary>
        public string EncryptedData { get; set; }
        /// <summary>
        /// 接口发货参数（验证数据）
        /// </summary>
        public string Signature { get; set; }
        /// <summary>
        /// 接口发货参数（模板url）
        /// </summary>
        public string TemplateUrl { get; set; }
        /// <summary>
        /// 接口发货参数（本地店铺pp）
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 接口发货参数（版本）
        /// </summary>
        public string Ver { get; set; }

        /// <summary>
        /// Region identifiers without change notification; Clone and CopyValue both copy all three.
        /// </summary>
        public long ProvinceId { get; set; }
        public long CityId { get; set; }
        public long CountyId { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        private string _tradeLabel;
        /// <summary>
        /// Clone copies the label; CopyValue leaves the target's label unchanged.
        /// </summary>
        public string TradeLabel
        {
            get { return _tradeLabel; }
            set { _tradeLabel = value; OnPropertyChanged("TradeLabel"); }
        }

        /// <summary>
        /// 物流Id
        /// </summary>
        public string WuliuId { get; set; }
        /// <summary>
        /// 快递编号
        /// </summary>
        public string CpCode { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        private bool _isDelete = false;
        /// <summary>
        /// Starts false and announces only real changes. Clone carries it; CopyValue does not.
        /// </summary>
        public bool IsDelete
        {
            get { return _isDelete; }
            set
            {
                if (_isDelete != value)
                {
                    _isDelete = value;
                    OnPropertyChanged("IsDelete");
                }
            }
        }

        /// <summary>
        /// 发票内容
        /// </summary>
        private string _invoicecontent;
        /// <summary>
        /// Invoice content, code and title are copied by both Clone and CopyValue.
        /// </summary>
        public string InvoiceContent
        {
            get { return _invoicecontent; }
            set { _invoicecontent = value; OnPropertyChanged("InvoiceContent"); }
        }

        /// <summary>
        /// 发票代码
        /// </summary>
        private string _invoiceCode;
        public string InvoiceCode
        {
            get { return _invoiceCode; }
            set { _invoiceCode = value; OnPropertyChanged("InvoiceCode"); }
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        private string _invoiceTitle;
        public string InvoiceTitle
        {
            get { return _invoiceTitle; }
            set { _invoiceTitle = value; OnPropertyChanged("InvoiceTitle"); }
        }

        /// <summary>
        /// 打印次数
        /// </summary>
        private int _printCount;
        /// <summary>
        /// Print count; no other member of Trade reads or changes it, and neither Clone, CopyValue
        /// nor the Clear methods touch it.
        /// </summary>
        public int PrintCount
        {
            get { return _printCount; }
            set
            {
                // Notifies on every assignment, even when the value is unchanged.
                _printCount = value; OnPropertyChanged("PrintCount");
            }
        }

        private string _dlyBillStatusDesc;
        /// <summary>
        /// 线上发货状态
        /// </summary>
        public string DlyBillStatusDesc
        {
            // Both Clear methods set this to an empty string and DlyBillStatus to 未打印 together;
            // the description and the status are separate fields, so setting one does not update
            // the other.
            get { return _dlyBillStatusDesc; }
            set
            {
                _dlyBillStatusDesc = value;
                OnPropertyChanged("DlyBillStatusDesc");
            }
        }

        private StatusEnum _dlyBillStatus;
        /// <summary>
        /// 线上发货状态
        /// </summary>
        public StatusEnum DlyBillStatus
        {
            get { return _dlyBillStatus; }
            set
            {
                // Announces only DlyBillStatus, not DlyBillStatusDesc, so a caller changing the
                // status sets the description separately.
                _dlyBillStatus = value;
                OnPropertyChanged("DlyBillStatus");
            }
        }

        /// <summary>
        /// 线下发货状态
        /// </summary>
        private StatusEnum _shipBillStatus;
        /// <summary>
        /// ClearDefaultProperty resets this to 未打印; ClearProperty leaves it as it is.
        /// </summary>
        public StatusEnum ShipBillStatus
        {
            get { return _shipBillStatus; }
            set { _shipBillStatus = value; OnPropertyChanged("ShipBillStatus"); }
        }
        /// <summary>
        /// 打印编码
        /// </summary>
        public string PrintNo
        {
            // Reads the _printNo field declared at the top of the class. ClearProperty empties it
            // and Clone copies it; ClearDefaultProperty and CopyValue leave it alone.
            get { return _printNo; }
            set { _printNo = value; OnPropertyChanged("PrintNo"); }
        }
        /// <summary>
        /// 快递地址
        /// </summary>
        public string FullAddress
        {
            get
            {
                // Read-only and rebuilt on every access; nothing in Trade raises a FullAddress
                // notification, so bound views see new text only when they re-read the property.
                if (ShopType == ShopType.TB || ShopType == ShopType.TBFX)
                {
                    // TB and TBFX trades use the masked TempReceiverAddress but the plain
                    // ReceiverName and ReceiverMobile, with no fallback to the landline. Example:
                    // name N, mobile M, state S, city C, district D and masked address A give
                    // "N，M，S C D A", with full-width commas after the name and the number.
                    return string.Format("{0}，{1}，{2} {3} {4} {5}", ReceiverName, ReceiverMobile, ReceiverState, ReceiverCity, ReceiverDistrict, TempReceiverAddress);
                }
                else
                {
                    // Other shop types use ReceiverPhone when ReceiverMobile is blank, and the
                    // unmasked ReceiverAddress. string.Format writes null parts as empty text, so
                    // the separators stay in place.
                    return string.Format("{0}，{1}，{2} {3} {4} {5}", ReceiverName, string.IsNullOrWhiteSpace(ReceiverMobile) ? ReceiverPhone : ReceiverMobile, ReceiverState, ReceiverCity, ReceiverDistrict, ReceiverAddress);
                }
            }
        }

        /// <summary>
        /// 客户标志
        /// </summary>
        private int _flag;
        /// <summary>
        /// Customer flag value; announces only real changes and is copied by both Clone and
        /// CopyValue.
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
        /// 订单备注1
        /// </summary>
        private string _memo1;
        /// <summary>
        /// Memo1, Memo2 and ExpressMemo notify only on a real change and are copied by both Clone
        /// and CopyValue.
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

        /// <summary>
        /// 订单备注2
        /// </summary>
        private string _memo2;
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

        /// <summary>
        /// 快递配送备注
        /// </summary>
        private string _expressMemo;
        public string ExpressMemo
        {
            get
            {

                return _expressMemo;
            }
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
        /// 是否加急发货
        /// </summary>
        private bool _isUrgentDelivery;
        /// <summary>
        /// Urgent-delivery flag; both Clone and CopyValue carry it together with the reason,
        /// request id and time.
        /// </summary>
        public bool IsUrgentDelivery
        {
            get { return _isUrgentDelivery; }
            set
            {
                _isUrgentDelivery = value;
                OnPropertyChanged("IsUrgentDelivery");
                // UrgentDeliveryDisplay is computed from this flag and the reason, so it is
                // announced here too; without this call a bound display column would keep its old
                // text.
                OnPropertyChanged("UrgentDeliveryDisplay");
                
            }
        }

        /// <summary>
        /// 加急原因
        /// </summary>
        private string _urgentDeliveryReason;
        public string UrgentDeliveryReason
        {
            get { return _urgentDeliveryReason; }
            set
            {
                _urgentDeliveryReason = value;
                OnPropertyChanged("UrgentDeliveryReason");
                // Same reason as in IsUrgentDelivery: the display text depends on the reason.
                OnPropertyChanged("UrgentDeliveryDisplay");
            }
        }

        /// <summary>
        /// 加急CODE
        /// </summary>
        private string _urgentDeliveryRequestId;
        /// <summary>
        /// Request code and time are stored for the urgent request but do not take part in
        /// UrgentDeliveryDisplay.
        /// </summary>
        public string UrgentDeliveryRequestId
        {
            get { return _urgentDeliveryRequestId; }
            set { _urgentDeliveryRequestId = value; OnPropertyChanged("UrgentDeliveryRequestId"); }
        }

        /// <summary>
        /// 加急时间
        /// </summary>
        private DateTime? _urgentDeliveryTime;
        public DateTime? UrgentDeliveryTime
        {
            get { return _urgentDeliveryTime; }
            set { _urgentDeliveryTime = value; OnPropertyChanged("UrgentDeliveryTime"); }
        }

        /// <summary>
        /// 加急显示
        /// </summary>
        public string UrgentDeliveryDisplay
        {
            get
            {
                // A trade that is not urgent shows an empty string even if a reason is stored.
                if (IsUrgentDelivery)
                {
                    // An urgent trade shows its reason when one is set, otherwise the fixed label
                    // 加急发货.
                    if (!string.IsNullOrWhiteSpace(UrgentDeliveryReason))
                    {
                        return UrgentDeliveryReason;
                    }
                    else
                    {
                        return "加急发货";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 商家备注
        /// </summary>
        private string _sellerRemark;
        /// <summary>
        /// Seller remark, announced only on a real change; Clone and CopyValue copy it.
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
        /// 订单前备注
        /// </summary>
        private string _sellerRemarkPre;
        /// <summary>
        /// SellerRemarkPre and SellerRemarkSuff notify only on a real change and, unlike
        /// SellerRemark, are copied by neither Clone nor CopyValue.
        /// </summary>
        public string SellerRemarkPre
        {
            get { return _sellerRemarkPre; }
            set
            {
                if (_sellerRemarkPre != value)
                {
                    _sellerRemarkPre = value;
                    OnPropertyChanged("SellerRemarkPre");
                }
            }
        }

        /// <summary>
        /// 订单后备注
        /// </summary>
        private string _sellerRemarkSuff;
        public string SellerRemarkSuff
        {
            get { return _sellerRemarkSuff; }
            set
            {
                if (_sellerRemarkSuff != value)
                {
                    _sellerRemarkSuff = value;
                    OnPropertyChanged("SellerRemarkSuff");
                }
            }
        }

        /// <summary>
        /// 付款日期，即客户付款日期
        /// </summary>
        private DateTime _payTime;
        /// <summary>
        /// PayTimes reads this value, but only PayTime is announced here, so a bound elapsed-time
        /// column is not told to refresh.
        /// </summary>
        public DateTime PayTime
        {
            get { return _payTime; }
            set { _payTime = value; OnPropertyChanged("PayTime"); }
        }

        /// <summary>
        /// 交易成功时间
        /// </summary>
        public DateTime ComplateTime { get; set; }

        /// <summary>
        /// 订单创建时间
        /// </summary>
        private DateTime _createTime;
        /// <summary>
        /// Backed by _createTime; ClearDefaultProperty sets it from TimeService.ServerTime.
        /// </summary>
        public DateTime CreatedTime
        {
            get { return _createTime; }
            set { _createTime = value; OnPropertyChanged("CreatedTime"); }
        }

        /// <summary>
        /// 用户英文名称(appkey)
        /// </summary>
        private string _buyerIdent;
        /// <summary>
        /// Buyer identifier text; always notifies and is copied by Clone and CopyValue.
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

        /// <summary>
        /// 用户中文名称
        /// </summary>
        public string BuyerName { get; set; }

        /// <summary>
        /// 客户备注
        /// </summary>
        private string _buyerRemark;
        /// <summary>
        /// Buyer remark; always notifies and is copied by Clone and CopyValue.
        /// </summary>
        public string BuyerRemark
        {
            get
            {
                return _buyerRemark;
            }
            set
            {
                _buyerRemark = value;
                OnPropertyChanged("BuyerRemark");
            }
        }

        /// <summary>
        /// 收件人详细地址
        /// </summary>
        private string _receiverAddress;
        /// <summary>
        /// Source for TempReceiverAddress and FullAddress; the setter announces only
        /// ReceiverAddress, not those derived properties.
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
        /// 短信验证号码
        /// </summary>
        public string SmsMobile
        {
            // Reads _receiverMobile directly, so it always equals ReceiverMobile; it has no
            // setter, is never announced, and is carried by Clone and CopyValue only through
            // ReceiverMobile.
            get { return _receiverMobile; }
        }

        /// <summary>
        /// 电子面单的加密号码有效期
        /// </summary>
        private string _secretNoExpireTime;
        /// <summary>
        /// Text value with no parsing here; neither Clone nor CopyValue copies it.
        /// </summary>
        public string SecretNoExpireTime
        {
            get { return _secretNoExpireTime; }
            set { _secretNoExpireTime = value; OnPropertyChanged("SecretNoExpireTime"); }
        }

        /// <summary>
        /// 收件人手机条
        /// </summary>
        private string _receiverMobile;
        /// <summary>
        /// Feeds TempReceiverMobile, FullAddress and SmsMobile; only ReceiverMobile itself is
        /// announced on change.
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

        /// <summary>
        /// 收件人姓名
        /// </summary>
        private string _receiverName;
        /// <summary>
        /// Feeds TempReceiverName and FullAddress; only ReceiverName is announced.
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

        /// <summary>
        /// 收件人座机
        /// </summary>
        private string _receiverPhone;
        /// <summary>
        /// Used by FullAddress for non-TB trades when the mobile is blank.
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

        /// <summary>
        /// 收件人邮编
        /// </summary>
        private string _receiverZip;
        /// <summary>
        /// Besides the postcode, DeliveryTimes tries to parse this text as a date and time, so the
        /// same field also drives the timeout display.
        /// </summary>
        public string ReceiverZip
        {
            get { return _receiverZip; }
            set
            {
                _receiverZip = value;
                OnPropertyChanged("ReceiverZip");
            }
        }

        /// <summary>
        /// 订单明细来源
        /// </summary>
        private string _orderSource;
        /// <summary>
        /// Announces only real changes; Clone copies it, CopyValue does not.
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
        /// 系统生成交易ID
        /// </summary>
        public long TradeId { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 买家已退款收到货（含售后）要退款给买家的钱
        /// </summary>
        private double _buyerrecvrefund;
        /// <summary>
        /// Refund and payment amounts are doubles, so sums of them carry binary rounding; Clone and
        /// CopyValue copy all five amounts.
        /// </summary>
        public double BuyerRecvRefund
        {
            get { return _buyerrecvrefund; }
            set { _buyerrecvrefund = value; OnPropertyChanged("BuyerRecvRefund"); }
        }


        /// <summary>
        /// 卖家已退款收到货（含售后）已经退款给买家的金额
        /// </summary>
        private double _sellerrecvrefund;
        public double SellerRecvRefund
        {
            get { return _sellerrecvrefund; }
            set { _sellerrecvrefund = value; OnPropertyChanged("SellerRecvRefund"); }
        }

        /// <summary>
        /// 实付款
        /// </summary>
        private double _totalCash;
        public double TotalCash
        {
            get { return _totalCash; }
            set { _totalCash = value; OnPropertyChanged("TotalCash"); }
        }

        /// <summary>
        /// 总佣金
        /// </summary>
        private double _payfeetotal;
        public double PayFeeTotal
        {
            get { return _payfeetotal; }
            set { _payfeetotal = value; OnPropertyChanged("PayFeeTotal"); }
        }

        /// <summary>
        /// 卖家订单优惠佣金
        /// </summary>
        private double _payfeepoint;
        public double PayFeePoint
        {
            get { return _payfeepoint; }
            set { _payfeepoint = value; OnPropertyChanged("PayFeePoint"); }
        }

        /// <summary>
        /// 付款时间
        /// </summary>
        public string PayTimes
        {
            get
            {
                // Skips unset and out-of-range times: a DateTime that was never set has year 1 and
                // yields an empty string, as does any year of 1970 or earlier, or after 3000.
                if (PayTime.Year > 1970 && PayTime.Year <= 3000)
                {
                    // Elapsed time from PayTime up to the local clock, DateTime.Now.
                    TimeSpan ts = DateTime.Now.Subtract(PayTime);
                    string desc = "";
                    // Shows only the largest non-zero unit, using TimeSpan components rather than
                    // totals. Example: paid 26 hours ago gives Days = 1 and "1 天"; paid 90 minutes
                    // ago gives Days = 0, Hours = 1 and "1 时".
                    if (ts.Days > 0)
                    {
                        desc = ts.Days + " 天";
                    }
                    else if (ts.Hours > 0)
                    {
                        desc = ts.Hours + " 时";
                    }
                    else if (ts.Minutes > 0)
                    {
                        desc = ts.Minutes + " 分";
                    }
                    else if (ts.Seconds > 0)
                    {
                        desc = ts.Seconds + " 秒";
                    }
                    // A PayTime in the future makes every component zero or negative, so no branch
                    // matches and the empty string is returned; an elapsed time under one second
                    // gives the same.
                    return desc;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 维权超时时间
        /// </summary>
        public string DeliveryTimes
        {
            get
            {
                // A blank ReceiverZip, null included, is returned as it is.
                if (!string.IsNullOrWhiteSpace(ReceiverZip))
                {
                    try
                    {
                        // DateTime.Parse follows the current culture; text it cannot read throws,
                        // and the catch below returns ReceiverZip unchanged.
                        DateTime timestamp = DateTime.Parse(ReceiverZip);

                        // Parsed dates with a year of 1970 or earlier, or after 3000, are shown as
                        // the raw text.
                        if (timestamp.Year > 1970 && timestamp.Year <= 3000)
                        {

                            // Time left until the parsed deadline, measured from the local clock:
                            // positive while the deadline is ahead, negative once it has passed.
                            TimeSpan ts = timestamp.Subtract(DateTime.Now);
                            string desc = "";
                            if (ts.Days > 0)
                            {
                                // With a day or more left the text is total hours. Example: 1 day
                                // 5 hours left gives Days = 1, Hours = 5 and "剩余29时".
                                desc = "剩余" + (ts.Hours + ts.Days * 24) + "时";
                            }
                            else if (ts.Hours > 0)
                            {
                                // With less than a day left Days is 0, so the same formula reduces
                                // to the hours; under an hour left, the minutes are shown instead.
                                desc = "剩余" + (ts.Hours + ts.Days * 24) + "时";
                            }
                            else if (ts.Minutes > 0)
                            {
                                desc = "剩余" + ts.Minutes + "分";
                            }
                            else if (ts.Days < 0)
                            {
                                // Past the deadline every component is zero or negative, the three
                                // checks above fail, and the largest non-zero unit is shown as its
                                // absolute value. Example: 2 days 3 hours overdue gives Days = -2
                                // and "超时2天", dropping the hours.
                                desc = "超时" + Math.Abs(ts.Days) + "天";
                            }
                            else if (ts.Hours < 0)
                            {
                                desc = "超时" + Math.Abs(ts.Hours) + "时";
                            }
                            else if (ts.Minutes < 0)
                            {
                                desc = "超时" + Math.Abs(ts.Minutes) + "分";
                            }
                            // Less than one minute either side of the deadline matches no branch
                            // and returns an empty string.
                            return desc;
                        }
                        else
                        {
                            return ReceiverZip;
                        }
                    }
                    catch
                    {
                        // A parsing failure lands here and the raw text is shown instead of a
                        // time.
                        return ReceiverZip;
                    }
                }
                else
                {
                    return ReceiverZip;
                }
            }
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        public ShopType ShopType { get; set; }

        /// <summary>
        /// 拣货单描述
        /// </summary>
        private string _orderGoodsDesc;
        /// <summary>
        /// Picking description; ClearDefaultProperty empties it, and Clone and CopyValue both copy
        /// it.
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
        /// 单笔交易下面的订单
        /// </summary>
        private ObservableCollection<Order> _orders;
        public ObservableCollection<Order> Orders
        {
            // Never returns null: while the field is unset, each read returns a fresh empty
            // collection that is not stored, so items added to it are not kept on the trade.
            // Assign a collection through the setter before adding orders.
            get { return _orders??new ObservableCollection<Order>(); }
            // The setter turns null into an empty collection, so once it has run the field is
            // never null.
            set { _orders = value ?? new ObservableCollection<Order>(); OnPropertyChanged("Orders"); }
        }

        /// <summary>
        /// 原始订单列表
        /// </summary>
        private ObservableCollection<Order> _originOrders;
        public ObservableCollection<Order> OriginOrders
        {
            // Same null handling as Orders; neither Clone nor CopyValue copies OriginOrders.
            get { return _originOrders ?? new ObservableCollection<Order>(); }
            set { _originOrders = value ?? new ObservableCollection<Order>(); OnPropertyChanged("OriginOrders"); }
        }

        /// <summary>
        /// 以货找货
        /// </summary>
        private string _goodsSellCode;
        /// <summary>
        /// GoodsSellCode and GoodsAttr are plain notifying text fields copied by both Clone and
        /// CopyValue.
        /// </summary>
        public string GoodsSellCode
        {
            get { return _goodsSellCode; }
            set { _goodsSellCode = value; OnPropertyChanged("GoodsSellCode"); }
        }

        /// <summary>
        /// 以货找规格
        /// </summary>
        private string _goodsAttr;
        public string GoodsAttr
        {
            get { return _goodsAttr; }
            set { _goodsAttr = value; OnPropertyChanged("GoodsAttr"); }
        }

        /// <summary>
        /// 退款状态
        /// </summary>
        private RefundType _refundStatus;
        /// <summary>
        /// Refund status is copied by neither Clone nor CopyValue; it is also independent of the
        /// IsRefund flag.
        /// </summary>
        public RefundType RefundStatus
        {
            get { return _refundStatus; }
            set { _refundStatus = value; OnPropertyChanged("RefundStatus"); }
        }

        /// <summary>
        /// 标题
        /// </summary>
        private string _title;
        /// <summary>
        /// Clone copies the title; CopyValue leaves the target's title.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged("Title"); }
        }

        /// <summary>
        /// 发货状态
        /// </summary>
        private ShipStatusEnum _shipStatus;
        /// <summary>
        /// ClearDefaultProperty sets this to 不发货; ClearProperty does not change it.
        /// </summary>
        public ShipStatusEnum ShipStatus
        {
            get
            {
                return _shipStatus;
            }
            set { _shipStatus = value; OnPropertyChanged("ShipStatus"); }
        }

        /// <summary>
        /// 订单优惠金额
        /// </summary>
        public double DiscountFee { get; set; }

        /// <summary>
        /// 总金额（文件中的订单总价）
        /// </summary>
        private double _goodsMoney;
        /// <summary>
        /// GoodsMoney and GoodsAmount are copied by Clone but not by CopyValue.
        /// </summary>
        public double GoodsMoney
        {
            get { return _goodsMoney; }
            set { _goodsMoney = value; OnPropertyChanged("GoodsMoney"); }
        }

        /// <summary>
        /// 货品数量（文件中的货品数）
        /// </summary>
        private int _goodAmount;
        public int GoodsAmount
        {
            get
            {
                return _goodAmount;
            }
            set { _goodAmount = value; OnPropertyChanged("GoodsAmount"); }
        }

        /// <summary>
        /// 卖家发货时间
        /// </summary>
        public DateTime ConsignTime { get; set; }

        /// <summary>
        /// 交易修改时间(用户设定的最后修改时间)
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        /// <summary>
        /// 售后经办员
        /// </summary>
        private string _printer;
        /// <summary>
        /// Always notifies; copied by Clone and CopyValue.
        /// </summary>
        public string Printer
        {
            get { return _printer; }
            set { _printer = value; OnPropertyChanged("Printer"); }
        }

        /// <summary>
        /// 交易订单NO
        /// </summary>
        private string _tradeNo;
        public string TradeNo
        {
            get { return _tradeNo; }
            set
            {
                _tradeNo = value;
                // OnErrorEvent subscribers run after the new number is stored but before the
                // TradeNo notification, so a handler already sees the new value, and any IsError
                // or ErrorMessage it sets is in place when TradeNo listeners react.
                if (OnErrorEvent != null)
                {
                    // The event carries an empty EventArgs; handlers read the new number from the
                    // trade itself.
                    OnErrorEvent(this, new EventArgs());
                }
                OnPropertyChanged("TradeNo");
            }
        }

        /// <summary>
        /// 拆分后交易ID
        /// </summary>
        public string SubTradeNo{get;set;}

        /// <summary>
        /// 订单状态
        /// </summary>
        private string _state;
        /// <summary>
        /// Free-text state, set to an empty string by both Clear methods; separate from the
        /// TradeStatus enum, and nothing in Trade keeps the two in step.
        /// </summary>
        public string State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged("State"); }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        private TradeStatus _tradeStatus;
        public TradeStatus TradeStatus
        {
            get { return _tradeStatus; }
            set { _tradeStatus = value; OnPropertyChanged("TradeStatus"); }
        }

        /// <summary>
        /// 订单状态描述
        /// </summary>
        private string _stateDesc;
        /// <summary>
        /// StateDesc is emptied by ClearDefaultProperty only.
        /// </summary>
        public string StateDesc
        {
            get { return _stateDesc; }
            set { _stateDesc = value; OnPropertyChanged("StateDesc"); }
        }

        /// <summary>
        /// 销售类型描述
        /// </summary>
        private string _tradeTypeDesc;
        /// <summary>
        /// TradeTypeDesc and TradeType are independent strings copied by both Clone and CopyValue.
        /// </summary>
        public string TradeTypeDesc
        {
            get { return _tradeTypeDesc; }
            set { _tradeTypeDesc = value; OnPropertyChanged("TradeTypeDesc"); }
        }

        /// <summary>
        /// 销售类型
        /// </summary>
        private string _tradeType;
        public string TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; OnPropertyChanged("TradeType"); }
        }

        /// <summary>
        /// 订单数（文件中导入的）
        /// </summary>
        public int OrderNumbers { get; set; }

        /// <summary>
        /// 交易备注
        /// </summary>
        public string TradeMemo { get; set; }

        /// <summary>
        ///收件人城市
        /// </summary>
        private string _receiverCity;
        /// <summary>
        /// Receiver city, district and state notify only on a real change and appear in FullAddress
        /// between the mobile and the address.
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

        /// <summary>
        /// 收件人地区
        /// </summary>
        private string _receiverDistrict;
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

        /// <summary>
        /// 收件人省份
        /// </summary>
        private string _receiverState;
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

        /// <summary>
        /// 线上物流ID（即联系单号）
        /// </summary>
        private string _dlyBillNo;
        public string DlyBillNo
        {
            // Reads return the empty string instead of null, and the setter stores null as the
            // empty string, so callers can compare or concatenate without a null check.
            get { return _dlyBillNo??""; }
            set
            {
                _dlyBillNo = value??"";
                OnPropertyChanged("DlyBillNo");
            }
        }

        /// <summary>
        /// 单笔交易的可用物流费用
        /// </summary>
        public double TotalPostFee
        {
            // Unlike PostFee, this is an auto-property with no change notification.
            get;set;
        }

        /// <summary>
        /// 物流费用
        /// </summary>
        private double _postFee;
        public double PostFee
        {
            get { return _postFee; }
            set { _postFee = value; OnPropertyChanged("PostFee"); }
        }

        /// <summary>
        /// 运送方式
        /// </summary>
        public string TransportType { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        private string _logistics;
        /// <summary>
        /// Carrier name; both Clear methods empty it.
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

        /// <summary>
        /// 发票模板名称
        /// </summary>
        private string _invoiceTemplateName;
        public string InvoiceTemplateName
        {
            get { return _invoiceTemplateName; }
            set { _invoiceTemplateName = value; OnPropertyChanged("InvoiceTemplateName"); }
        }

        /// <summary>
        /// 使用认领模版名称(初始状态为null的模板名称)
        /// </summary>
        private string _templateName;
        /// <summary>
        /// Template name in use; both Clear methods empty it.
        /// </summary>
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; OnPropertyChanged("TemplateName"); }
        }

        /// <summary>
        /// 店铺状态
        /// </summary>
        private BaseState _baseState;
        /// <summary>
        /// Clone copies BaseState; CopyValue does not.
        /// </summary>
        public BaseState BaseState
        {
            get { return _baseState; }
            set { _baseState = value; OnPropertyChanged("BaseState"); }
        }

        /// <summary>
        /// 是否是演示店铺
        /// </summary>
        private bool _isDemo;
        /// <summary>
        /// Demo-shop flag, copied by both Clone and CopyValue.
        /// </summary>
        public bool IsDemo
        {
            get { return _isDemo; }
            set { _isDemo = value; OnPropertyChanged("IsDemo"); }
        }

        private bool _isError;
        /// <summary>
        /// IsError and ErrorMessage drive the DevExpress error display through GetError and
        /// GetPropertyError; neither Clone nor CopyValue copies them.
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; OnPropertyChanged("IsError"); }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; OnPropertyChanged("ErrorMessage"); }
        }

        /// <summary>
        /// 物流推送
        /// </summary>
        private List<string> _dlyInfos;
        /// <summary>
        /// Stores the list reference as given; adding to or removing from the list raises no
        /// notification, and Clone and CopyValue do not carry it.
        /// </summary>
        public List<string> DlyInfos
        {
            get { return _dlyInfos; }
            set { _dlyInfos = value; OnPropertyChanged("DlyInfos"); }
        }
        #endregion

        #region 方法
        public void GetError(ErrorInfo info)
        {
            // Row-level error for IDXDataErrorInfo; while IsError is false the info object is
            // returned untouched.
            if (!IsError)
                return;
            // Reports ErrorMessage as a warning.
            SetErrorInfo(info, ErrorMessage, ErrorType.Warning);

        }
        /// <summary>
        /// Shared by both error methods; writes text and type into the ErrorInfo supplied by the
        /// caller.
        /// </summary>
        void SetErrorInfo(ErrorInfo info, string errorText, ErrorType errorType)
        {
            info.ErrorText = errorText;
            info.ErrorType = errorType;
        }
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (!IsError)
                return;
            // Only the TradeNo column is marked; other properties get no per-cell error even while
            // IsError is true.
            if (propertyName == "TradeNo")
            {
                SetErrorInfo(info, ErrorMessage, ErrorType.Warning);
            }
        }
        public object Clone()
        {
            if (Orders == null)
                Orders = new ObservableCollection<Order>();

            // The copy receives the result of Orders.Clone(), not the Orders property of this
            // trade.
            ObservableCollection<Order> orders = Orders.Clone();

            // Object-initializer assignments go through the setters, so each raises its
            // notification on the new object, and TradeNo raises OnErrorEvent, which has no
            // subscribers yet. Members not listed keep their defaults, for example Id,
            // ThreePlTiming, PrintCount, NewDlyBillNo, RefundStatus and the Temp flags. DlyBillNo
            // is read through its getter, so a null number arrives as an empty string.
            return new Trade
            {
                IsSelected=base.IsSelected,
                Title=this.Title,
                GoodsAmount = this.GoodsAmount, 
                TradeId = this.TradeId, 
                ShipStatus = this.ShipStatus, 
                Orders = orders, 
                WuliuId = this.WuliuId, 
                BaseState=this.BaseState, 
                CpCode=this.CpCode,
                IsDelete=this.IsDelete,
                DlyBillStatusDesc=this.DlyBillStatusDesc,
                DlyBillStatus=this.DlyBillStatus,
                ShipBillStatus=this.ShipBillStatus,
                PrintNo = this.PrintNo,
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
                BuyerIdent = this.BuyerIdent,
                BuyerName = BuyerName,
                BuyerRemark = BuyerRemark,
                ReceiverAddress = ReceiverAddress,
                ReceiverMobile = ReceiverMobile,
                ReceiverName = ReceiverName,
                ReceiverPhone = ReceiverPhone,
                ReceiverZip = ReceiverZip,
                ShopId = this.ShopId,
                BuyerRecvRefund = BuyerRecvRefund,
                SellerRecvRefund = SellerRecvRefund,
                TotalCash = TotalCash,
                PayFeeTotal = this.PayFeeTotal,
                PayFeePoint = this.PayFeePoint,
                ShopType = this.ShopType,
                OrderGoodsDesc = this.OrderGoodsDesc,
                GoodsSellCode = this.GoodsSellCode,
                GoodsAttr = this.GoodsAttr,
                ConsignTime = ConsignTime,
                LastUpdateTime = LastUpdateTime,
                Printer = this.Printer,
                TradeNo = this.TradeNo,
                State = this.State,
                TradeStatus = TradeStatus,
                StateDesc = this.StateDesc,
                TradeTypeDesc = TradeTypeDesc,
                TradeType = this.TradeType,
                OrderNumbers = this.OrderNumbers,
                TradeMemo = TradeMemo,
                ReceiverCity = ReceiverCity,
                ReceiverDistrict = ReceiverDistrict,
                ReceiverState = ReceiverState,
                DlyBillNo = this.DlyBillNo,
                TotalPostFee = this.TotalPostFee,
                PostFee = this.PostFee,
                TransportType = this.TransportType,
                Logistics = this.Logistics,
                TemplateName = this.TemplateName,
                RouteCode = this.RouteCode,
                ShippingBranchName = this.ShippingBranchName,
                MailnoPosition = this.MailnoPosition,
                PackageCenterCode = this.PackageCenterCode,
                PackageCenterName = this.PackageCenterName,
                CodeValue = this.CodeValue,
                CodeTitle = this.CodeTitle,
                SVC_COD = this.SVC_COD,
                SVCPROMISEDELIVERY = this.SVCPROMISEDELIVERY,
                InvoiceTemplateName = this.InvoiceTemplateName,
                Flag=this.Flag,
                ProvinceId=this.ProvinceId,
                CityId=this.CityId,
                CountyId=this.CountyId,
                GoodsMoney=this.GoodsMoney,
                TradeLabel=this.TradeLabel,
                OrderSource = this.OrderSource,
                DiscountFee = this.DiscountFee,
                SendState = this.SendState,
                SendAddress = this.SendAddress,
                SendCity = this.SendCity,
                SendDistrict = this.SendDistrict,
                SendMobile = this.SendMobile,
                SendName = this.SendName,
                IsDemo = this.IsDemo,
                InvoiceContent = InvoiceContent,
                InvoiceCode = InvoiceCode,
                InvoiceTitle = InvoiceTitle,
                TradeDetail=this.TradeDetail,
                ShopSource = this.ShopSource,
                SourceNo = this.SourceNo,
                SourceShopId = this.SourceShopId
            };
        }

        /// <summary>
        /// 匹配快递线路标识 
        /// </summary>
        public string RouteCode { get; set; } 

        /// <summary>
        /// 终端机构名称 
        /// </summary>
        public string ShippingBranchName { get; set; } 

        /// <summary>
        /// 面单号 
        /// </summary>
        public string MailnoPosition { get; set; }

        /// <summary>
        /// 集包地名称 
        /// </summary>
        public string PackageCenterCode { get; set; }

        /// <summary>
        /// 集包地简称
        /// </summary>
        public string PackageCenterName { get; set; } 

        /// <summary>
        /// 短编码
        /// </summary>
        public string CodeValue { get; set; }

        /// <summary>
        /// 短编码头部
        /// </summary>
        public string CodeTitle { get; set; }

        /// <summary>
        /// 代收货款服务
        /// </summary>
        public string SVC_COD { get; set; }

        /// <summary>
        /// 保价服务
        /// </summary>
        public string SVCPROMISEDELIVERY { get; set; }

        /// <summary>
        /// 定时配送服务
        /// </summary>
        public string TIMED_DELIVERY { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string PAYMENT_TYPE { get; set; }

        /// <summary>
        /// 保险服务
        /// </summary>
        public string SVC_INSURE { get; set; }

        /// <summary>
        /// 偏重服务
        /// </summary>
        public string DELIVERY_HEAVY { get; set; }

        /// <summary>
        /// 优先派送服务
        /// </summary>
        public string SVC_PRIOR_DELIVERY { get; set; }

        /// <summary>
        /// VIP客户服务 
        /// </summary>
        public string SVC_VIP { get; set; }

        /// <summary>
        /// 到付服务
        /// </summary>
        public string SVC_RECEIVER_PAY { get; set; } 

        /// <summary>
        /// 配送签署单
        /// </summary>
        public string PROMISEDELIVERY{get;set;}

        /// <summary>
        /// Overwrites this trade from value, one property at a time through the setters, so
        /// listeners see a notification for each; a null value throws NullReferenceException at the
        /// first read. Several members that Clone copies are skipped here, among them TradeId,
        /// ShopId, Title, PrintNo, CpCode, IsDelete, BaseState and the waybill routing fields, so
        /// they keep this trade's values.
        /// </summary>
        public void CopyValue(Trade value)
        {
            this.ShipStatus = value.ShipStatus;
            // Orders is shared, not duplicated: afterwards both trades hold the same collection,
            // so edits through one show in the other. Because value.Orders never returns null, an
            // unset source hands over a fresh empty collection, which the setter then stores.
            this.Orders = value.Orders;
            WuliuId = value.WuliuId;
            this.DlyBillStatusDesc = value.DlyBillStatusDesc;
            this.DlyBillStatus = value.DlyBillStatus;
            this.ShipBillStatus = value.ShipBillStatus;
            Memo1 = value.Memo1;
            Memo2 = value.Memo2;
            ExpressMemo = value.ExpressMemo;
            IsUrgentDelivery = value.IsUrgentDelivery;
            UrgentDeliveryReason = value.UrgentDeliveryReason;
            UrgentDeliveryRequestId = value.UrgentDeliveryRequestId;
            UrgentDeliveryTime = value.UrgentDeliveryTime;
            this.SellerRemark = value.SellerRemark;
            this.PayTime = value.PayTime;
            this.ComplateTime = value.ComplateTime;
            this.CreatedTime = value.CreatedTime;
            BuyerIdent = value.BuyerIdent;
            BuyerName = value.BuyerName;
            BuyerRemark = value.BuyerRemark;
            ReceiverAddress = value.ReceiverAddress;
            ReceiverMobile = value.ReceiverMobile;
            ReceiverName = value.ReceiverName;
            ReceiverPhone = value.ReceiverPhone;
            ReceiverZip = value.ReceiverZip;
            this.BuyerRecvRefund = value.BuyerRecvRefund;
            this.SellerRecvRefund = value.SellerRecvRefund;
            this.TotalCash = value.TotalCash;
            this.PayFeeTotal = value.PayFeeTotal;
            this.PayFeePoint = value.PayFeePoint;
            this.ShopType = value.ShopType;
            this.OrderGoodsDesc = value.OrderGoodsDesc;
            this.GoodsSellCode = value.GoodsSellCode;
            this.GoodsAttr = value.GoodsAttr;
            this.ConsignTime = value.ConsignTime;
            this.LastUpdateTime = value.LastUpdateTime;
            this.Printer = value.Printer;
            // Assigning TradeNo raises OnErrorEvent on this trade, so its subscribers run partway
            // through the copy, with the fields above already updated and those below still
            // holding old values.
            this.TradeNo = value.TradeNo;
            this.State = value.State;
            this.TradeStatus = value.TradeStatus;
            this.StateDesc = value.StateDesc;
            this.TradeTypeDesc = value.TradeTypeDesc;
            this.TradeType = value.TradeType;
            this.OrderNumbers = value.OrderNumbers;
            // TradeMemo and ShopType decide whether the receiver fields are masked, but neither
            // has notification, so no Temp property is announced by this copy.
            this.TradeMemo = value.TradeMemo;
            this.ReceiverCity = value.ReceiverCity;
            this.ReceiverDistrict = value.ReceiverDistrict;
            this.ReceiverState = value.ReceiverState;
            this.DlyBillNo = value.DlyBillNo;
            this.TotalPostFee = value.TotalPostFee;
            this.PostFee = value.PostFee;
            this.TransportType = value.TransportType;
            this.Logistics = value.Logistics;
            this.TemplateName = value.TemplateName;
            this.ProvinceId = value.ProvinceId;
            this.CityId = value.CityId;
            this.CountyId = value.CountyId;
            this.Flag = value.Flag;
            // ThreePlTiming is copied here although Clone does not set it.
            this.ThreePlTiming = value.ThreePlTiming;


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


            #region 跨平台订单
            // Cross-platform source fields; Clone and CopyValue both carry all three.
            ShopSource = value.ShopSource;
            SourceNo = value.SourceNo;
            SourceShopId = value.SourceShopId;
            #endregion
        }

        /// <summary>
        /// Resets waybill, template and status data to fixed values: empty strings for the carrier
        /// and routing fields, ShopType CUSTOMER, both bill statuses 未打印, ShipStatus 不发货 and the
        /// three timestamps from TimeService.ServerTime. Receiver, money and order fields are left
        /// as they are, and because ShopType leaves TB and TBFX, the Temp getters stop masking.
        /// </summary>
        public void ClearDefaultProperty()
        {
            TemplateName = string.Empty;
            Logistics = string.Empty;
            CpCode = string.Empty;
            DlyBillNo = string.Empty;
            ShopType = ShopType.CUSTOMER;
            State = "";
            DlyBillStatus = StatusEnum.未打印;
            DlyBillStatusDesc = "";
            StateDesc = "";
            OrderGoodsDesc = "";
            PayTime = TimeService.ServerTime;
            CreatedTime = TimeService.ServerTime;
            LastUpdateTime = TimeService.ServerTime;
            MailnoPosition = "";
            ShipBillStatus = StatusEnum.未打印;
            ShipStatus = ShipStatusEnum.不发货;
            RouteCode = "";
            ShippingBranchName = "";
            MailnoPosition = "";
            PackageCenterCode = "";
            PackageCenterName = "";
            CodeValue = "";
            CodeTitle = "";
            SVC_COD = "";
            PROMISEDELIVERY = "";
        }
        /// <summary>
        /// Narrower reset that clears only waybill, template and print data, including
        /// NewDlyBillNo, PrintNo and WuliuId, which ClearDefaultProperty leaves; ShopType, the
        /// timestamps, ShipBillStatus, ShipStatus, StateDesc and OrderGoodsDesc are kept.
        /// </summary>
        public void ClearProperty()
        {
            TemplateName = string.Empty;
            Logistics = string.Empty;
            CpCode = string.Empty;
            // DlyBillNo stores the empty string here, so reading it back gives the same result as
            // a number that was never set.
            DlyBillNo = string.Empty;
            NewDlyBillNo = string.Empty;
            State = "";
            DlyBillStatus = StatusEnum.未打印;
            DlyBillStatusDesc = "";

            MailnoPosition = "";
            RouteCode = "";
            ShippingBranchName = "";
            MailnoPosition = "";
            PackageCenterCode = "";
            PackageCenterName = "";
            CodeValue = "";
            CodeTitle = "";
            SVC_COD = "";
            PrintNo = "";
            PROMISEDELIVERY = "";
            WuliuId = "";
        }
        #endregion


        #region IIdentifier
        /// <summary>
        /// Identifier required by IIdentifier&lt;int&gt;; separate from the long TradeId and copied
        /// by neither Clone nor CopyValue.
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Raised only from the TradeNo setter, including when Clone or CopyValue assign TradeNo.
        /// </summary>
        public event EventHandler OnErrorEvent;


        /// <summary>
        /// 临时字段 存储临时数据
        /// </summary>
        string _temporaryField;

        /// <summary>
        /// Backing field for NewDlyBillNo below.
        /// </summary>
        private string _newDlyBillNo;

        /// <summary>
        /// Scratch text; no member of Trade reads it, and Clone and CopyValue do not copy it.
        /// </summary>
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
        /// 批量打印随机显示新的物流单号
        /// </summary>
        public string NewDlyBillNo
        {
            // Only ClearProperty clears it; neither Clone nor CopyValue copies it.
            get { return _newDlyBillNo; }
            set { _newDlyBillNo = value; OnPropertyChanged("NewDlyBillNo"); }
        }

        /// <summary>
        /// 目的地区域互联码
        /// </summary>
        public string ToCrossCode { get; set; }

        /// <summary>
        /// 目的地名称
        /// </summary>
        public string ToBranchName { get; set; } 

        /// <summary>
        /// 始发地名称
        /// </summary>
        public string FromBranchName { get; set; }

        /// <summary>
        /// 包裹号
        /// </summary>
        public string PackageNo { get; set; }


        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderSign { get; set; }

        /// <summary>
        /// 道口号
        /// </summary>
        public string Road { get; set; }

        /// <summary>
        /// 始发地笼车号
        /// </summary>
        public string FromTabletrolleyCode { get; set; }

        /// <summary>
        /// 目的地笼车号
        /// </summary>
        public string ToTabletrolleyCode { get; set; }

        /// <summary>
        /// 始发地互联码
        /// </summary>
        public string FromCrossCode { get; set; }


        /// <summary>
        /// Plain flag, independent of RefundStatus; nothing in Trade keeps the two in step, and
        /// neither Clone nor CopyValue copies it.
        /// </summary>
        public bool IsRefund { get; set; }

        #region 跨平台订单
        /// <summary>
        /// Shop type of the source trade for cross-platform orders; unlike ShopType it does not
        /// affect masking or FullAddress.
        /// </summary>
        public ShopType ShopSource { get; set; }

        /// <summary>
        /// Source trade number for cross-platform orders, copied by Clone and CopyValue.
        /// </summary>
        public String SourceNo { get; set; }

        /// <summary>
        /// Source shop id for cross-platform orders, separate from ShopId, which CopyValue does not
        /// copy.
        /// </summary>
        public int SourceShopId { get; set; }
        #endregion
    }
}
