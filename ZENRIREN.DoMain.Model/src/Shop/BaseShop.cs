/*
 * Holds one shop's platform credentials, sender details and expiry dates as a bindable model, and
 * uses ShopType to choose both its display label and how it decides whether it is online. Shops
 * checked by date compare OverdueDate with TimeService.ServerTime, while token-based platforms ask
 * TdlApiServices. IsOverdue negates that answer and is worked out again on every read. Clone,
 * CopyValue and CopyValueForAuth each copy their own set of fields between instances, and any
 * setter that raises OnPropertyChanged notifies bound views during those copies. Equality looks
 * only at ShopIdent and ShopType.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using log4net;
using Newtonsoft.Json.Linq;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Networks.Clients.TdlApi;
using StructureMap;
using System;
using System.Linq;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using ZENRIREN.Utility;
using DevExpress.Mvvm;
using JdSdk.Request.Vender;
using System.Web;
using JdSdk.Response.Vender;
using JdSdk.Request.Address;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    [System.Serializable]
    public partial class BaseShop : BaseModel, IEquatable<BaseShop>, ICloneable, ICopyValue<BaseShop>
    {
        /// <summary>
        /// Clone, CopyValue and CopyValueForAuth never copy this flag or IsStarCheckedListen, so a
        /// clone starts with both false and a copy keeps its own values.
        /// </summary>
        public bool IsLinstening { get; set; }
        /// <summary>
        /// 兼容子账号V2
        /// </summary>
        public long SellerIdV2 { get; set; }
        /// <summary>
        /// 自定义的星选单检验过滤状态
        /// </summary>
        public bool IsStarCheckedListen { get; set; }

        public string Token { get; set; }
        /// <summary>
        /// SubTaobaoUserId
        /// </summary>
        public string SubTaobaoUserNick { get; set; }
        /// <summary>
        /// 控件名称
        /// </summary>
        public string DisplayName
        {
            // Gives the same text as ToString; for a shop named "A" with ShopType JD it yields
            // "A(京东)". It raises no notification of its own, so a binding to it does not refresh
            // when ShopName or ShopType changes.
            get { return string.Format("{0}({1})", ShopName, ShopTypeDesc); }

        }

        public int WareHouseId { get; set; }

        private string _shopName;
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName
        {
            get { return _shopName; }
            set
            {
                _shopName = value;
                // OnPropertyChanged receives the property name as a literal string, so it must
                // match the property exactly; after a rename, bindings would stop being notified.
                OnPropertyChanged("ShopName");
            }
        }

        private string _deliveryName;
        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string DeliveryName
        {
            get
            {
                return _deliveryName;
            }
            set
            {
                _deliveryName = value;
                OnPropertyChanged("DeliveryName");
            }
        }

        /// <summary>
        /// Backs Trades. Clone gives the copy this same collection instance, while CopyValue leaves
        /// the target's collection as it was.
        /// </summary>
        private ObservableCollection<Trade> _trades;

        /// <summary>
        /// Backs AddressId, whose setter raises no notification. Clone and both copy methods leave
        /// AddressId unset or unchanged.
        /// </summary>
        private long _addressId;

        private bool _isAdvance;

        /// <summary>
        /// Unlike most properties here, setting IsAdvance raises no change notification. All three
        /// copy methods still carry its value across.
        /// </summary>
        public bool IsAdvance
        {
            get
            {
                return _isAdvance;
            }

            set
            {
                _isAdvance = value;
            }
        }

        /// <summary>
        /// 打印结果备注信息
        /// </summary>
        public string PrintRemarks
        {
            get; set;
        }

        /// <summary>
        /// 市场展示
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 发件人地址
        /// </summary>
        private string _deliveryAddress;
        public string DeliveryAddress
        {
            get
            {
                return _deliveryAddress;
            }
            set
            {
                _deliveryAddress = value;
                OnPropertyChanged("DeliveryAddress");
            }
        }

        /// <summary>
        /// 发件人区/县
        /// </summary>
        public string DeliveryDistrict { get; set; }
        /// <summary>
        /// 发件人市
        /// </summary>
        public string DeliveryCity { get; set; }
        /// <summary>
        /// 发件人省份
        /// </summary>
        public string DeliveryState { get; set; }

        private string _deliveryMobile;
        /// <summary>
        /// 发件人手机号
        /// </summary>
        public string DeliveryMobile
        {
            get { return _deliveryMobile; }
            set
            {
                _deliveryMobile = value;
                OnPropertyChanged("DeliveryMobile");
            }
        }

        private string _deliveryPhone;
        /// <summary>
        /// 发件人固定电话
        /// </summary>
        public string DeliveryPhone
        {
            get { return _deliveryPhone; }
            set
            {
                _deliveryPhone = value;
                OnPropertyChanged("DeliveryPhone");
            }
        }

        /// <summary>
        /// 上次下载订单的日期时间
        /// </summary>
        public DateTime LastDownloadTrade { get; set; }

        /// <summary>
        /// The notification fires only when the whole collection is replaced; additions and
        /// removals are reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<Trade> Trades
        {
            get { return _trades; }
            set
            {
                _trades = value;
                OnPropertyChanged("Trades");
            }
        }
        /// <summary>
        /// 天猫店铺会话ID
        /// </summary>
        public long SessionId { get; set; }
        /// <summary>
        /// 天猫店铺会话Key
        /// </summary>
        public string SessionKey { get; set; }
        /// <summary>
        /// API授权码
        /// </summary>
        public string ApiLicense { get; set; }
        /// <summary>
        /// 商品上次下载订单的日期时间
        /// </summary>
        public DateTime LastDownTradeDate { get; set; }
        /// <summary>
        /// 店铺的卖家Id
        /// </summary>
        public long SellerId { get; set; }
        /// <summary>
        /// 企掌柜的店铺Id
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 店铺类型
        /// </summary>
        public ShopType ShopType { get; set; }

        /// <summary>
        /// Any ShopType without a case falls to "未知". CaiNiao and YZ are examples: IsOnline handles
        /// both, but they have no label here.
        /// </summary>
        public string ShopTypeDesc
        {
            get
            {
                switch (ShopType)
                {
                    case ShopType.JD:
                        return "京东";
                    case ShopType.PDD:
                        return "拼多多";
                    case ShopType.A1688:
                        return "阿里巴巴";
                    case ShopType.A1688C2M:
                        return "淘工厂";
                    case ShopType.TB:
                        return "淘宝";
                    case ShopType.TBFX:
                        return "淘宝分销";
                    case ShopType.FXW:
                        return "分销王";
                    case ShopType.ECSHOP:
                        return "EcShop";
                    case ShopType.DY:
                        return "抖音";
                    case ShopType.CUSTOMER:
                        return "自定义";
                    case ShopType.YL:
                        return "有量";
                    case ShopType.YUNMALL:
                        return "云Mall";
                    case ShopType.TEMU:
                        return "拼多多跨境";
                    case ShopType.KS:
                        return "快手";
                    default:
                        return "未知";
                }
            }
        }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public string ShopIdent { get; set; }
        /// <summary>
        /// 店铺Url
        /// </summary>
        public string ShopUrl { get; set; }
        /// <summary>
        /// 店铺类目
        /// </summary>
        public string ShopCategory { get; set; }

        private bool _isEnable;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                OnPropertyChanged("IsEnable");
            }
        }

        private bool _isDelete;
        public bool IsDelete
        {
            get { return _isDelete; }
            set
            {
                _isDelete = value;
                OnPropertyChanged("IsDelete");
            }
        }

        private bool _isSmart;
        public bool IsSmart
        {
            get
            {
                return _isSmart;
            }

            set
            {
                _isSmart = value;
                OnPropertyChanged("IsSmart");
            }
        }

        public long AddressId
        {
            get
            {
                return _addressId;
            }

            set
            {
                _addressId = value;
            }
        }

        /// <summary>
        /// 店铺过期时间
        /// </summary>
        public DateTime OverdueDate { get; set; }

        /// <summary>
        /// Backs R2OverdueDate. Its setter raises no notification, and all three copy methods copy
        /// it.
        /// </summary>
        private DateTime _r2OverdueDate;
        /// <summary>
        /// 审计过期时间
        /// </summary>
        public DateTime R2OverdueDate
        {
            get
            {
                return _r2OverdueDate;
            }

            set
            {
                _r2OverdueDate = value;
            }
        }

        /// <summary>
        /// 监听器控制变量
        /// </summary>
        /// <returns></returns>
        public bool IsOverdue
        {
            // Works out IsOnline again on every read. For TB, TBFX, DY, KS, PDD, YZ, A1688 and
            // A1688C2M shops this means a TdlApiServices call each time, and any ShopType that
            // IsOnline does not handle always reads as overdue.
            get
            {
                return (!IsOnline());
            }
        }
        /// <summary>
        /// 图标地址
        /// </summary>
        public string ShopIcon { get; set; }

        /// <summary>
        /// 店铺创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 供销客代码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime LastModifyDate { get; set; }

        /// <summary>
        /// The base License and Remove do nothing and return false; both are virtual, so a derived
        /// shop type can replace them.
        /// </summary>
        public virtual bool License()
        {
            return false;
        }

        public virtual bool Remove()
        {
            return false;
        }

        private bool _isJustSubscribed;

        /// <summary>
        /// Computed on every read: only TB shops ask TdlApiServices, and every other type gives
        /// false. _isJustSubscribed just holds the last value computed.
        /// </summary>
        public bool IsJustSubscribed
        {
            get
            {
                if (ShopType == ShopType.TB)
                {
                    _isJustSubscribed = TdlApiServices.IsJustSubscribed(this);
                }
                else
                {
                    _isJustSubscribed = false;
                }
                return _isJustSubscribed;
            }
        }

        /// <summary>
        /// Both Start methods just invoke the callback at once with this shop and keep no state, so
        /// any ongoing listening lives inside the callback. A null func throws
        /// NullReferenceException.
        /// </summary>
        public void StartRefuncdListen(Action<BaseShop> func)
        {
            func(this);
        }

        public void StartIncrementListen(Action<BaseShop> func)
        {
            func(this);
        }

        /// <summary>
        /// Starts from false and runs a series of separate checks keyed on ShopType. Since no two
        /// checks share a type, at most one of them sets the result, and types with no check, such
        /// as TEMU or YUNMALL, stay offline.
        /// </summary>
        public virtual bool IsOnline()
        {
            bool isonline = false;
            #region 京东
            if (ShopType == ShopType.JD)
            {
                // A date-checked shop counts as online only while more than ten minutes of
                // validity remain. With ServerTime 12:00, an OverdueDate of 12:05 fails because
                // 12:05 is not after 12:10, while 12:11 passes.
                isonline = OverdueDate > TimeService.ServerTime.AddMinutes(10);
            }
            #endregion
            #region 供销客
            if (ShopType == ShopType.CUSTOMER)
            {
                // Shops of the CUSTOMER type are online regardless of any date.
                isonline = true;
            }
            #endregion
            #region  菜鸟打印
            if (ShopType == ShopType.CaiNiao)
            {
                isonline = OverdueDate > TimeService.ServerTime.AddMinutes(10);
            }
            #endregion
            #region 分销王
            if (ShopType == ShopType.FXW || ShopType == ShopType.ECSHOP || ShopType == ShopType.YL)
            {
                isonline = OverdueDate > TimeService.ServerTime.AddMinutes(10);
            }
            #endregion
            #region  淘宝
            if (ShopType == ShopType.TB)
            {
                // The boolean returned here is used directly as the online flag, so true means
                // online.
                isonline = TdlApiServices.CheckTBSessionExpired(this);
            }
            #endregion
            #region  淘宝分销
            if (ShopType == ShopType.TBFX)
            {
                isonline = TdlApiServices.CheckTBSessionExpired(this);
            }
            #endregion
            #region  抖店
            if (ShopType == ShopType.DY)
            {
                isonline = TdlApiServices.CheckDySessionExpired(this);
            }
            #endregion
            #region  快手
            if (ShopType == ShopType.KS)
            {
                isonline = TdlApiServices.CheckKsSessionExpired(this);
            }
            #endregion
            #region  拼多多
            if (ShopType == ShopType.PDD)
            {
                isonline = TdlApiServices.CheckPddSessionExpired(this);
            }
            if (ShopType == ShopType.YZ)
            {
                isonline = TdlApiServices.CheckYzSessionExpired(this);
            }
            #endregion
            #region  阿里巴巴
            if (ShopType == ShopType.A1688)
            {
                isonline = TdlApiServices.CheckA1688SessionExpired(this);
            }
            if (ShopType == ShopType.A1688C2M)
            {
                isonline = TdlApiServices.CheckA1688C2MSessionExpired(this);
            }
            #endregion
            return isonline;
        }
        #region IEquatable
        /// <summary>
        /// Name, credentials and dates are ignored. ShopIdent is compared with the instance
        /// string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        public bool Equals(BaseShop other)
        {
            return other != null && other.ShopIdent.Equals(ShopIdent) && other.ShopType == this.ShopType;
        }
        #endregion

        #region Clone
        public object Clone()
        {
            // Trades is assigned by reference, so adding or removing trades through either shop
            // affects both. Properties not listed, such as AddressId, IsDelete, IsLinstening and
            // IsStarCheckedListen, keep their defaults in the clone.
            return new BaseShop()
            {
                LastDownTradeDate = this.LastDownTradeDate,
                ApiLicense = this.ApiLicense,
                CreateDate = this.CreateDate,
                DeliveryAddress = this.DeliveryAddress,
                DeliveryCity = this.DeliveryCity,
                DeliveryDistrict = this.DeliveryDistrict,
                DeliveryMobile = this.DeliveryMobile,
                DeliveryPhone = this.DeliveryPhone,
                DeliveryName = this.DeliveryName,
                DeliveryState = this.DeliveryState,
                IsEnable = this.IsEnable,
                LastDownloadTrade = this.LastDownTradeDate,
                LastModifyDate = this.LastModifyDate,
                OverdueDate = this.OverdueDate,
                PrintRemarks = this.PrintRemarks,
                SellerId = this.SellerId,
                SessionId = this.SessionId,
                ShopCategory = this.ShopCategory,
                ShopIcon = this.ShopIcon,
                ShopId = this.ShopId,
                ShopIdent = this.ShopIdent,
                ShopName = this.ShopName,
                ShopType = this.ShopType,
                ShopUrl = this.ShopUrl,
                Trades = this.Trades,
                SessionKey = this.SessionKey,
                Index = this.Index,
                IsAdvance = this.IsAdvance,
                IsSmart = this.IsSmart,
                SubTaobaoUserNick = this.SubTaobaoUserNick,
                SellerIdV2 = this.SellerIdV2,
                Token = this.Token,
                WareHouseId = this.WareHouseId,
                CustomerCode = this.CustomerCode,
                R2OverdueDate =this.R2OverdueDate
            };
        }
        #endregion

        public override string ToString()
        {
            return string.Format("{0}({1})", ShopName, ShopTypeDesc);
        }

        /// <summary>
        /// Copies only credential, expiry, licence and account fields. ShopIdent, ShopType,
        /// ShopName, the sender details, CreateDate, IsSmart and Trades are left as they were, so
        /// the shop keeps its identity while its authorization data changes.
        /// </summary>
        public void CopyValueForAuth(BaseShop value)
        {
            this.ApiLicense = value.ApiLicense;
            // IsEnable is set through its setter, so bound views receive its notification.
            this.IsEnable = value.IsEnable;
            this.LastModifyDate = value.LastModifyDate;
            this.OverdueDate = value.OverdueDate;
            this.PrintRemarks = value.PrintRemarks;
            this.SellerId = value.SellerId;
            this.SessionId = value.SessionId;
            this.ShopCategory = value.ShopCategory;
            this.ShopId = value.ShopId;
            this.SessionKey = value.SessionKey;
            this.SubTaobaoUserNick = value.SubTaobaoUserNick;
            this.SellerIdV2 = value.SellerIdV2;
            this.Index = value.Index;
            this.IsAdvance = value.IsAdvance;
            this.Token = value.Token;
            this.WareHouseId = value.WareHouseId;
            this.CustomerCode = value.CustomerCode;
            this.R2OverdueDate = value.R2OverdueDate;
        }
        /// <summary>
        /// Overwrites nearly every property, including ShopIdent and ShopType, so afterwards Equals
        /// treats this shop as equal to value. Trades, AddressId, IsDelete and the listening flags
        /// are left unchanged.
        /// </summary>
        public void CopyValue(BaseShop value)
        {
            this.LastDownTradeDate = value.LastDownTradeDate;
            this.ApiLicense = value.ApiLicense;
            this.CreateDate = value.CreateDate;
            this.DeliveryAddress = value.DeliveryAddress;
            this.DeliveryCity = value.DeliveryCity;
            this.DeliveryDistrict = value.DeliveryDistrict;
            this.DeliveryMobile = value.DeliveryMobile;
            this.DeliveryPhone = value.DeliveryPhone;
            this.DeliveryName = value.DeliveryName;
            this.DeliveryState = value.DeliveryState;
            this.IsEnable = value.IsEnable;
            this.LastDownloadTrade = value.LastDownTradeDate;
            this.LastModifyDate = value.LastModifyDate;
            this.OverdueDate = value.OverdueDate;
            this.PrintRemarks = value.PrintRemarks;
            this.SellerId = value.SellerId;
            this.SessionId = value.SessionId;
            this.ShopCategory = value.ShopCategory;
            this.ShopIcon = value.ShopIcon;
            this.ShopId = value.ShopId;
            this.ShopIdent = value.ShopIdent;
            this.ShopName = value.ShopName;
            this.ShopType = value.ShopType;
            this.ShopUrl = value.ShopUrl;
            this.SessionKey = value.SessionKey;
            this.SubTaobaoUserNick = value.SubTaobaoUserNick;
            this.SellerIdV2 = value.SellerIdV2;     
            this.Index = value.Index;
            this.IsAdvance = value.IsAdvance;
            this.Token = value.Token;
            this.IsSmart = value.IsSmart;
            this.WareHouseId = value.WareHouseId;
            this.CustomerCode = value.CustomerCode;
            this.R2OverdueDate = value.R2OverdueDate;
        }
    }
}
