/*
 * Models a shop item with several identifiers, titles, a picture, prices, stock, shop and user
 * ownership, listing times, status fields and its images. It derives from Selectable. Each
 * property except Id and ShopIdent stores its field and then calls OnPropertyChanged with its own
 * name. Clone makes a shallow copy: value fields and string references are duplicated, but the
 * Images collection is shared, so adding to or removing from one object's Images is seen by the
 * other.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using System;  
using System.Collections.ObjectModel; 
using ZENRIREN.DoMain.Infrastructure.SelectBase;
namespace ZENRIREN.DoMain.Model.Shop
{  
    ///<summary>
    /// 商品
    ///</summary>
    public class Goods : Selectable, ICloneable
    {
        /// <summary>
        /// 唯一标识 
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 店铺标识 
        /// </summary>
        public string ShopIdent { get; set; }

        /// <summary>
        /// ItemCode, SellCode and StockCode are separate identifiers kept as strings, so leading
        /// zeros and letters are preserved.
        /// </summary>
        private string _itemCode;
        /// <summary>
        /// 商家内部ID
        /// </summary>
        public string ItemCode { get { return _itemCode; } set { _itemCode = value; OnPropertyChanged("ItemCode"); } }

        private string _sellCode;
        /// <summary>
        /// 条码 
        /// </summary>
        public string SellCode { get { return _sellCode; } set { _sellCode = value; OnPropertyChanged("SellCode"); } }

        private string _stockCode;
        /// <summary>
        /// sku码 
        /// </summary>
        public string StockCode { get { return _stockCode; } set { _stockCode = value; OnPropertyChanged("StockCode"); } }

        private string _originalName;
        /// <summary>
        /// 宝贝标题 
        /// </summary>
        public string OriginalName { get { return _originalName; } set { _originalName = value; OnPropertyChanged("OriginalName"); } }

        private string _shortName;
        /// <summary>
        /// 短标题 
        /// </summary>
        public string ShortName { get { return _shortName; } set { _shortName = value; OnPropertyChanged("ShortName"); } }

        private string _picUrl;
        /// <summary>
        /// 商品图片
        /// </summary>
        public string PicUrl { get { return _picUrl; } set { _picUrl = value; OnPropertyChanged("PicUrl"); } }

        /// <summary>
        /// The setter accepts any int; nothing here limits State to the two values in its summary.
        /// </summary>
        private int _state;
        /// <summary>
        /// 商品标记  0普通商品 1预售商品 
        /// </summary>
        public int State { get { return _state; } set { _state = value; OnPropertyChanged("State"); } }

        private string _attributes;
        /// <summary>
        /// 商品属性 
        /// </summary>
        public string Attributes { get { return _attributes; } set { _attributes = value; OnPropertyChanged("Attributes"); } }

        private DateTime _created;
        /// <summary>
        /// 创建时间 
        /// </summary>
        public DateTime Created { get { return _created; } set { _created = value; OnPropertyChanged("Created"); } }

        private long _categoryId;
        /// <summary>
        /// 类目ID 
        /// </summary>
        public long CategoryId { get { return _categoryId; } set { _categoryId = value; OnPropertyChanged("CategoryId"); } }

        /// <summary>
        /// Prices are doubles, so decimal amounts are stored as binary approximations; for example,
        /// 0.1 + 0.2 evaluates to 0.30000000000000004.
        /// </summary>
        private double _costPrice;
        /// <summary>
        /// 成本价 
        /// </summary>
        public double CostPrice { get { return _costPrice; } set { _costPrice = value; OnPropertyChanged("CostPrice"); } }

        private double _price;
        /// <summary>
        /// 一口价 
        /// </summary>
        public double Price { get { return _price; } set { _price = value; OnPropertyChanged("Price"); } }

        private double _marketPrice;
        /// <summary>
        /// 市场价 
        /// </summary>
        public double MarketPrice { get { return _marketPrice; } set { _marketPrice = value; OnPropertyChanged("MarketPrice"); } }

        private DateTime _modified;
        /// <summary>
        /// 修改时间 
        /// </summary>
        public DateTime Modified { get { return _modified; } set { _modified = value; OnPropertyChanged("Modified"); } }

        private string _itemNum;
        /// <summary>
        /// 商品数字编码 
        /// </summary>
        public string ItemNum { get { return _itemNum; } set { _itemNum = value; OnPropertyChanged("ItemNum"); } }

        /// <summary>
        /// OnlineTime and OfflineTime are set independently. No check keeps OfflineTime after
        /// OnlineTime, and a time never assigned stays DateTime.MinValue.
        /// </summary>
        private DateTime _onlineTime;
        /// <summary>
        /// 上架开始时间 
        /// </summary>
        public DateTime OnlineTime { get { return _onlineTime; } set { _onlineTime = value; OnPropertyChanged("OnlineTime"); } }

        /// <summary>
        /// ShopId is an int that is kept separately from the ShopIdent string above; setting one
        /// does not change the other.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// 店铺ID 
        /// </summary>
        public int ShopId { get { return _shopId; } set { _shopId = value; OnPropertyChanged("ShopId"); } }

        private string _status;
        /// <summary>
        /// 商品状态 
        /// </summary>
        public string Status { get { return _status; } set { _status = value; OnPropertyChanged("Status"); } }

        /// <summary>
        /// No lower bound is enforced here, so a negative stock count is stored as given.
        /// </summary>
        private long _stockNum;
        /// <summary>
        /// 库存 
        /// </summary>
        public long StockNum { get { return _stockNum; } set { _stockNum = value; OnPropertyChanged("StockNum"); } }

        private long _userId;
        /// <summary>
        /// 用户ID 
        /// </summary>
        public long UserId { get { return _userId; } set { _userId = value; OnPropertyChanged("UserId"); } }

        private bool _isDelete;
        /// <summary>
        /// 商品是否已经从淘宝仓库里删除（不是商品已经退币） 
        /// </summary>
        public bool IsDelete { get { return _isDelete; } set { _isDelete = value; OnPropertyChanged("IsDelete"); } }

        /// <summary>
        /// Setting Status or IsDelete does not change GoodsStatus; GoodsStatus holds only what a
        /// caller assigns.
        /// </summary>
        private string _goodsStatus;
        /// <summary>
        /// 商品状态： 上架[OnSale] 下架[InStock] 全部[Normal] （将商品是否删除与商品上架状态合并）
        /// </summary>
        public string GoodsStatus { get { return _goodsStatus; } set { _goodsStatus = value; OnPropertyChanged("GoodsStatus"); } }

        private DateTime _offlineTime;
        /// <summary>
        /// 下架结束时间 
        /// </summary>
        public DateTime OfflineTime { get { return _offlineTime; } set { _offlineTime = value; OnPropertyChanged("OfflineTime"); } }

        /// <summary>
        /// Replacing the collection raises a notification for Images. Adding or removing items
        /// inside it does not call this setter and is reported only by the collection's own events.
        /// </summary>
        private ObservableCollection<Image> _images;
        /// <summary>
        /// 商品图片信息 
        /// </summary>
        public ObservableCollection<Image>  Images{ get { return _images; } set { _images = value; OnPropertyChanged("Images"); } }

        /// <summary>
        /// Callers must cast the returned object back to Goods. Because the runtime type is kept, a
        /// subclass instance clones as that subclass.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every instance field, including those declared in Selectable
            // and its bases, and carries reference-typed values over by reference.
            return base.MemberwiseClone();
        }
    }


}
