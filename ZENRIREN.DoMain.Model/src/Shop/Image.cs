/*
 * Stores one goods image, keyed by ware id and image id, for binding in the UI. The URL, index and
 * color setters raise change notifications through BaseModel, while the two id properties do not.
 */
namespace ZENRIREN.DoMain.Model.Shop
{
    using Infrastructure.Domain;
    /// <summary>
    /// The (WareId, ImageId) pair is the key GoodsService uses to find, update or remove an image,
    /// and to decide whether AddImage inserts or updates.
    /// </summary>
    public class Image : BaseModel
    {
        private string _imageUrl;
        private int _imageIndex;
        private string _colorId;
        #region property

        /// <summary>
        /// 商品ID
        /// </summary>
        public long WareId { get; set; }

        /// <summary>
        /// imageId
        /// </summary>
        public long ImageId { get; set; }

        /// <summary>
        /// Url
        /// </summary>
        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                _imageUrl = value;
                // The event fires on every assignment, even when the new value equals the old one.
                OnPropertyChanged("ImageUrl");
            }
        }
        /// <summary>
        /// 序号 默认从1开始
        /// </summary>
        public int ImageIndex
        {
            get => _imageIndex;
            set
            {
                _imageIndex = value;
                OnPropertyChanged("ImageIndex");
            }
        }
        /// <summary>
        /// 颜色ID
        /// </summary>
        public string ColorId
        {
            get => _colorId;
            set
            {
                _colorId = value;
                OnPropertyChanged("ColorId");
            }
        }
        #endregion

        #region constructor

        public Image() { }
        #endregion

    }
}
