/*
 * Models a shop's print template: its identity, page size and offsets, which order fields to
 * print, matching rules, printers and delivery address, with every field-backed setter raising
 * PropertyChanged. Most properties carry the Sql attribute, but ShipAddress and the SFSetting
 * getter go through a shared AppConfigService, storing JSON under keys built from TemplateId, so
 * TemplateId must be set before they are read or written. Clone builds a new instance with the
 * values copied, DeliveryAddress cloned and Printers shared, while CopyValue overwrites an
 * existing instance from another template but keeps its own TemplateId.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Enum;
using System.ComponentModel;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Models;
using System.Xml.Serialization;
using ZENRIREN.Utility;
using StructureMap;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Equality is by TemplateId alone (see Equals), so two instances with the same id but
    /// different names or settings are treated as the same template.
    /// </summary>
    public class Template : INotifyPropertyChanged,IEquatable<Template>,ICloneable,ICopyValue<Template>
    {
        private int _templateId;
        private string _templateName;
        private bool _isDelete;
        private int _index;
        private MdType _mdType;
        private bool _isMultiplePrinter;
        private string _defaultPrinter;
        /// <summary>
        /// Clone and CopyValue pass this collection on by reference, so edits to it are seen by
        /// every template that shares it.
        /// </summary>
        private ObservableCollection<Printer> _printers;
        private int _cpCodeId;
        private DeliveryAddress _deliveryAddress;
        private DateTime _createTime;
        private DateTime _lastModifyDate;
        private int _shopId;
        private long _sellerId;
        private bool _isMacthSellerRemark;
        private bool _isMacthBuyerRemark;
        private bool _isMacthCustomer;
        private string _matchText;
        private string _cpCode;
        private bool _isNew;
        private bool _isEnable;
        private bool _isSystem;
        private float _height;
        private float _width;
        private string _templateUrl;
        private bool _isLandscape;
        private bool _isSellCode;
        private bool _isName;
        private bool _isStockAttr;
        private bool _isDealCount;
        private bool _isBuyerRemark;
        private string _replaceKey;
        private bool _isAutoNewline;
        private float _left;
        private float _top;
        private bool _isShowTopLogo;
        private bool _isShowBottomLogo;
        private bool _isAddRemark;
        private string _branchCode;
        private long _addressId;
        private bool _isTriplet;
        private bool _isDefaultPrintAddress;
        private TemplateUnitedType _templateType;
        /// <summary>
        /// Resolved once from the StructureMap container when the Template type is initialized and
        /// shared by all instances; ShipAddress and the SFSetting getter call it on every access.
        /// </summary>
        private static readonly AppConfigService AppConfigService = ObjectFactory.GetInstance<AppConfigService>();
        private SFSetting _SFSetting;

        /// <summary>
        /// 寄件人信息
        /// </summary>
        public ShipAddress ShipAddress
        {
            // Not backed by a field: the address exists only in the config store, so nothing is
            // cached and every read calls the service and deserializes again.
            get
            {
                try
                {
                    // The key embeds TemplateId; for TemplateId 42 it is
                    // "Template_42_shipAddress", and all templates whose id is still 0 share one
                    // key.
                    Response<AppConfig> getResult = AppConfigService.GetByKey($"Template_{TemplateId}_shipAddress");
                    // A failed lookup or an entry without data yields null, and a blank stored
                    // value also yields null on the return below.
                    if (!getResult.IsSuccess || getResult.Data == null) return null;
                    string json = getResult.Data.Value;

                    return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<ShipAddress>(json);
                }
                catch (Exception)
                {
                    // Any exception, including malformed JSON, is swallowed and reported as no
                    // address.
                    return null;
                }
            }
            set
            {
                // Assigning null leaves the stored address untouched, so this setter cannot clear
                // a saved address.
                if (value == null) return;
                try
                {
                    // The key is built exactly as in the getter, so a value written here is what
                    // the next read returns; the JSON replaces any earlier entry for this
                    // template.
                    AppConfig appConfig = new AppConfig { Key = $"Template_{TemplateId}_shipAddress", Value = JsonConvert.SerializeObject(value), ShopIdnet = "" };
                    // Chooses update or insert by whether ExistsByKey reports success; exceptions
                    // are swallowed and no PropertyChanged is raised, so bound views are not told
                    // of the change.
                    if (AppConfigService.ExistsByKey(appConfig.Key).IsSuccess)
                    {
                        AppConfigService.UpdateAppConfig(appConfig);
                    }
                    else
                    {
                        AppConfigService.AddAppConfig(appConfig);
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// TemplateType has no Sql attribute, as with every property declared before the region
        /// below; Clone and CopyValue both copy it.
        /// </summary>
        public TemplateUnitedType TemplateType
        {
            get { return _templateType; }
            set
            {
                _templateType = value;
                OnPropertyChanged("TemplateType");
            }
        }


        /// <summary>
        /// 是否默认打印发件人收货地址;使用平台物流面单，寄件人信息读取发件人默认收货地址
        /// </summary>
        public bool IsDefaultPrintAddress
        {
            get { return _isDefaultPrintAddress; }
            set
            {
                _isDefaultPrintAddress = value;
                OnPropertyChanged("IsDefaultPrintAddress");
            }
        }

        /// <summary>
        /// 面单打印敏感服务，需要增加特殊的业务参数
        /// </summary>
        public string Services { get; set; }

        /// <summary>
        /// 是否三联单
        /// </summary>
        public bool IsTriplet
        {
            get { return _isTriplet; }
            set
            {
                _isTriplet = value;
                OnPropertyChanged("IsTriplet");
            }
        }


        public long AddressId
        {
            get { return _addressId; }
            set
            {
                _addressId = value;
                OnPropertyChanged("AddressId");
            }
        }

        public string BranchCode
        {
            get { return _branchCode; }
            set
            {
                _branchCode = value;
                OnPropertyChanged("BranchCode");
            }
        }



        public bool IsAddRemark
        {
            get { return _isAddRemark; }
            set
            {
                _isAddRemark = value;
                OnPropertyChanged("IsAddRemark");
            }
        }


        public bool IsShowTopLogo
        {
            get { return _isShowTopLogo; }
            set
            {
                _isShowTopLogo = value;
                OnPropertyChanged("IsShowTopLogo");
            }
        }

        public bool IsShowBottomLogo
        {
            get { return _isShowBottomLogo; }
            set
            {
                _isShowBottomLogo = value;
                OnPropertyChanged("IsShowBottomLogo");
            }
        }

        /// <summary>
        /// 内容左边距离
        /// </summary>
        public float Left
        {
            get { return _left; }
            set
            {
                _left = value;
                OnPropertyChanged("Left");
            }
        }

        /// <summary>
        /// 内容顶部距离
        /// </summary>
        public float Top
        {
            get { return _top; }
            set
            {
                _top = value;
                OnPropertyChanged("Top");
            }
        }

        /// <summary>
        /// IsLandscape is copied by neither Clone nor CopyValue, so a clone or a copy target keeps
        /// its own orientation.
        /// </summary>
        public bool IsLandscape
        {
            get { return _isLandscape; }
            set
            {
                _isLandscape = value;
                OnPropertyChanged("IsLandscape");
            }
        }

        /// <summary>
        /// 是否第一次进来创建
        /// </summary>
        public bool IsLoad { get; set; }

        /// <summary>
        /// TemplateSetting raises no change notification, and neither it nor IsLoad is copied by
        /// Clone or CopyValue.
        /// </summary>
        public TemplateSetting TemplateSetting { get; set; }

        #region --新版模板

        /// <summary>
        /// Every property in this region carries the Sql attribute with IsSqlProperty set, and each
        /// setter still raises PropertyChanged on every assignment.
        /// </summary>
        [Sql(IsSqlProperty = true)]
        public bool IsAutoNewline
        {
            get { return _isAutoNewline; }
            set
            {
                _isAutoNewline = value;
                OnPropertyChanged("IsAutoNewline");
            }
        }

        [Sql(IsSqlProperty = true)]
        public string ReplaceKey
        {
            get { return _replaceKey; }
            set
            {
                _replaceKey = value;
                OnPropertyChanged("ReplaceKey");
            }
        }
        [Sql(IsSqlProperty = true)]
        public bool IsBuyerRemark
        {
            get { return _isBuyerRemark; }
            set
            {
                _isBuyerRemark = value;
                OnPropertyChanged("IsBuyerRemark");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsDealCount
        {
            get { return _isDealCount; }
            set
            {
                _isDealCount = value;
                OnPropertyChanged("IsDealCount");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsStockAttr
        {
            get { return _isStockAttr; }
            set
            {
                _isStockAttr = value;
                OnPropertyChanged("IsStockAttr");
            }
        }



        [Sql(IsSqlProperty = true)]
        public bool IsSellCode
        {
            get { return _isSellCode; }
            set
            {
                _isSellCode = value;
                OnPropertyChanged("IsSellCode");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsName
        {
            get { return _isName; }
            set
            {
                _isName = value;
                OnPropertyChanged("IsName");
            }
        }
        [Sql(IsSqlProperty = true)]
        public string TemplateUrl
        {
            get { return _templateUrl; }
            set
            {
                _templateUrl = value;
                OnPropertyChanged("TemplateUrl");
            }
        }

        [Sql(IsSqlProperty = true)]
        public float Height
        {
            get { return _height; }
            set
            {
                _height = value;
                OnPropertyChanged("Height");
            }
        }

        [Sql(IsSqlProperty = true)]
        public float Width
        {
            get { return _width; }
            set
            {
                _width = value;
                OnPropertyChanged("Width");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsSystem
        {
            get { return _isSystem; }
            set
            {
                _isSystem = value;
                OnPropertyChanged("IsSystem");
            }
        }
        [Sql(IsSqlProperty = true)]
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                OnPropertyChanged("IsEnable");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                _isNew = value;
                OnPropertyChanged("IsNew");
            }
        }

        [Sql(IsSqlProperty = true)]
        public string CpCode
        {
            get { return _cpCode; }
            set
            {
                _cpCode = value;
                OnPropertyChanged("CpCode");
            }
        }

        [Sql(IsSqlProperty = true)]
        public string MatchText
        {
            get { return _matchText; }
            set
            {
                _matchText = value;
                OnPropertyChanged("MatchText");
            }
        }
        [Sql(IsSqlProperty = true)]
        public bool IsMacthCustomer
        {
            get { return _isMacthCustomer; }
            set
            {
                _isMacthCustomer = value;
                OnPropertyChanged("IsMacthCustomer");
            }
        }
        [Sql(IsSqlProperty = true)]
        public bool IsMacthBuyerRemark
        {
            get { return _isMacthBuyerRemark; }
            set
            {
                _isMacthBuyerRemark = value;
                OnPropertyChanged("IsMacthBuyerRemark");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsMacthSellerRemark
        {
            get { return _isMacthSellerRemark; }
            set
            {
                _isMacthSellerRemark = value;
                OnPropertyChanged("IsMacthSellerRemark");
            }
        }

        [Sql(IsSqlProperty = true)]
        public long SellerId
        {
            get { return _sellerId; }
            set
            {
                _sellerId = value;
                OnPropertyChanged("SellerId");
            }
        }
        [Sql(IsSqlProperty = true)]
        public int ShopId
        {
            get { return _shopId; }
            set
            {
                _shopId = value;
                OnPropertyChanged("ShopId");
            }
        }


        /// <summary>
        /// LastModifyDate and CreateTime are the only properties marked IsStamp; Clone copies both,
        /// while CopyValue copies LastModifyDate only.
        /// </summary>
        [Sql(IsSqlProperty = true, IsStamp = true)]
        public DateTime LastModifyDate
        {
            get { return _lastModifyDate; }
            set
            {
                _lastModifyDate = value;
                OnPropertyChanged("LastModifyDate");
            }
        }

        [Sql(IsSqlProperty = true, IsStamp = true)]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                _createTime = value;
                OnPropertyChanged("CreateTime");
            }
        }

        /// <summary>
        /// DeliveryAddress has no Sql attribute; Clone deep-copies it through
        /// DeliveryAddress.Clone, whereas CopyValue assigns the same instance.
        /// </summary>
        public DeliveryAddress DeliveryAddress
        {
            get { return _deliveryAddress; }
            set
            {
                _deliveryAddress = value;
                OnPropertyChanged("DeliveryAddress");
            }
        }

        [Sql(IsSqlProperty = true)]
        public int CpCodeId
        {
            get { return _cpCodeId; }
            set
            {
                _cpCodeId = value;
                OnPropertyChanged("CpCodeId");
            }
        }
        /// <summary>
        /// Printers has no Sql attribute; Clone and CopyValue share the collection instance itself
        /// rather than copying its items.
        /// </summary>
        public ObservableCollection<Printer> Printers
        {
            get { return _printers; }
            set
            {
                _printers = value;
                OnPropertyChanged("Printers");
            }
        }

        [Sql(IsSqlProperty = true)]
        public string DefaultPrinter
        {
            get { return _defaultPrinter; }
            set
            {
                _defaultPrinter = value;
                OnPropertyChanged("DefaultPrinter");
            }
        }

        [Sql(IsSqlProperty = true)]
        public bool IsMultiplePrinter
        {
            get { return _isMultiplePrinter; }
            set
            {
                _isMultiplePrinter = value;
                OnPropertyChanged("IsMultiplePrinter");
            }
        }


        /// <summary>
        /// The only property flagged IsEnum.
        /// </summary>
        [Sql(IsSqlProperty = true, IsEnum = true)]
        public MdType MdType
        {
            get { return _mdType; }
            set
            {
                _mdType = value;
                OnPropertyChanged("MdType");
            }
        }

        [Sql(IsSqlProperty = true)]
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                OnPropertyChanged("Index");
            }
        }


        [Sql(IsSqlProperty = true)]
        public bool IsDelete
        {
            get { return _isDelete; }
            set
            {
                _isDelete = value;
                OnPropertyChanged("IsDelete");
            }
        }


        [Sql(IsSqlProperty = true)]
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
        /// The only property flagged IsIdentity and IsFilter; the ShipAddress and SFSetting keys,
        /// Equals and Clone all depend on its value.
        /// </summary>
        [Sql(IsSqlProperty = true, IsIdentity = true, IsFilter = true)]
        public int TemplateId
        {
            get { return _templateId; }
            set
            {
                _templateId = value;
                OnPropertyChanged("TemplateId");
            }
        }
        #endregion


        /// <summary>
        /// 实现属性值改变的接口
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 引发属性值改变的消息
        /// </summary>
        /// <param name="prpeytyName">属性名称</param>
        public void OnPropertyChanged(string prpeytyName)
        {
            // With no subscribers nothing is raised; the name passed must match the property
            // exactly, and each setter calls this even when the new value equals the old one.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
            }
        }

        public override string ToString()
        {
            // Returns the name, which is null when TemplateName was never set.
            return TemplateName;
        }

        public bool Equals(Template other)
        {
            // Reads the field on this side and the property on the other side, which return the
            // same value; no other property takes part in the comparison.
            return other != null && this._templateId == other.TemplateId;

        }

        /// <summary>
        /// Returns object, so callers must cast the result to Template.
        /// </summary>
        public object Clone()
        {
            // The object initializer runs each setter in turn, raising PropertyChanged on the new
            // instance, which has no subscribers yet. Printers is assigned by reference, and
            // SFSetting = this.SFSetting reads through the getter and so queries the config
            // service. ShipAddress is not copied, but because the clone has the same TemplateId it
            // resolves to the same stored record.
            var template = new Template
            {
                TemplateId = this.TemplateId,
                TemplateName = this.TemplateName, IsDelete = this.IsDelete,
                Index = this.Index,
                MdType = this.MdType,
                CpCodeId = this.CpCodeId,
                SellerId = this.SellerId,
                Printers = this.Printers,
                IsMacthSellerRemark = this.IsMacthSellerRemark,
                IsMacthBuyerRemark = this.IsMacthBuyerRemark,
                IsMacthCustomer = this.IsMacthCustomer,
                MatchText = this.MatchText,
                CpCode = this.CpCode,
                ShopId = this.ShopId,
                IsNew = this.IsNew,
                IsEnable = this.IsEnable,
                Width = this.Width,
                Height = this.Height, IsSystem = this.IsSystem,
                TemplateUrl = this.TemplateUrl,
                IsAutoNewline = this.IsAutoNewline,
                ReplaceKey = this.ReplaceKey,
                IsBuyerRemark = this.IsBuyerRemark,
                IsDealCount = this.IsDealCount,
                IsStockAttr = this.IsStockAttr,
                IsSellCode = this.IsSellCode,
                IsName = this.IsName,
                Top = this.Top, Left = this.Left,
                IsShowTopLogo = this.IsShowTopLogo,
                IsShowBottomLogo = this.IsShowBottomLogo,
                IsAddRemark = this.IsAddRemark,
                BranchCode = this.BranchCode,
                AddressId = this.AddressId,

                DefaultPrinter = this.DefaultPrinter,
                LastModifyDate = this.LastModifyDate,
                IsMultiplePrinter = this.IsMultiplePrinter,
                CreateTime = this.CreateTime,
                Services = this.Services,
                IsTriplet = this.IsTriplet,
                IsDefaultPrintAddress = this.IsDefaultPrintAddress,
                TemplateType = this.TemplateType,
                SFSetting = this.SFSetting
            };
            // DeliveryAddress is cloned only when present, so a template with no address yields a
            // clone whose address is null.
            if (this.DeliveryAddress != null)
            {
                template.DeliveryAddress = (DeliveryAddress)this.DeliveryAddress.Clone();
            }
            return template;
        }
        
        /// <summary>
        /// The getter loads the settings from the config service on every read; the setter works
        /// only on this instance.
        /// </summary>
        public SFSetting SFSetting
        {
            get
            {
                try
                {
                    // For TemplateId 42 the key is "42_SFSETTING", a different pattern from the
                    // ShipAddress key. Every read returns a freshly deserialized SFSetting, so
                    // changes made to a returned object are not kept by this template.
                    Response<AppConfig> getResult = AppConfigService.GetByKey($"{TemplateId}_SFSETTING");
                    if (!getResult.IsSuccess || getResult.Data == null) return null;
                    string json = getResult.Data.Value;
                    return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<SFSetting>(json);
                }
                catch (Exception)
                {
                    // Exceptions, including malformed JSON, are swallowed and surface as null.
                    return null;
                }
            }
            set
            {
                // Stores the value in _SFSetting and raises PropertyChanged; it does not write
                // anything to the config service.
                _SFSetting = value;
                OnPropertyChanged("SFSetting");
            }
        }

        /// <summary>
        /// Overwrites this template's values from value, property by property, raising
        /// PropertyChanged for each; a null value throws NullReferenceException at the first
        /// assignment. TemplateId, CreateTime, IsMultiplePrinter, IsLandscape, IsLoad and
        /// TemplateSetting are not copied, so this template keeps its identity and its ShipAddress
        /// and SFSetting keys.
        /// </summary>
        public void CopyValue(Template value)
        {
            TemplateName = value.TemplateName;
            IsDelete = value.IsDelete;
            Index = value.Index;
            MdType = value.MdType;
            CpCodeId = value.CpCodeId;
            SellerId = value.SellerId;
            // Printers here and DeliveryAddress below are assigned by reference, so afterward both
            // templates share those objects.
            Printers = value.Printers;
            IsMacthSellerRemark = value.IsMacthSellerRemark;
            IsMacthBuyerRemark = value.IsMacthBuyerRemark;
            IsMacthCustomer = value.IsMacthCustomer;
            MatchText = value.MatchText;
            CpCode = value.CpCode;
            ShopId = value.ShopId;
            IsNew = value.IsNew;
            IsEnable = value.IsEnable;
            Width = value.Width;
            Height = value.Height;
            IsSystem = value.IsSystem;
            TemplateUrl = value.TemplateUrl;
            IsAutoNewline = value.IsAutoNewline;
            ReplaceKey = value.ReplaceKey;
            IsBuyerRemark = value.IsBuyerRemark;
            IsDealCount = value.IsDealCount;
            IsStockAttr = value.IsStockAttr;
            IsSellCode = value.IsSellCode;
            IsName = value.IsName;
            Top = value.Top;
            Left = value.Left;
            IsShowTopLogo = value.IsShowTopLogo;
            IsShowBottomLogo = value.IsShowBottomLogo;
            IsAddRemark = value.IsAddRemark;
            BranchCode = value.BranchCode;
            AddressId = value.AddressId;

            DefaultPrinter = value.DefaultPrinter;
            DeliveryAddress = value.DeliveryAddress;
            LastModifyDate = value.LastModifyDate;
            Services = value.Services;
            IsTriplet = value.IsTriplet;
            IsDefaultPrintAddress = value.IsDefaultPrintAddress;
            TemplateType = value.TemplateType;
            SFSetting = SFSetting;
        }
    }
}
