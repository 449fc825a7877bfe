using ZENRIREN.DoMain.Infrastructure.Domain;
using System;

namespace ZENRIREN.DoMain.Model.Systems
{
    /// <summary>
    /// Only Title, PicUrl, NoticeType and IsReader notify the UI; changing the other properties
    /// after binding does not refresh it.
    /// </summary>
    public class NoticeMessage : BaseModel, ICloneable
    {
        /// <summary>
        /// 通知标题
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return _title; }
            set
            {
                // This notifies on every set, even when the value is unchanged. The name string
                // must match the property exactly, or bindings miss the change.
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        /// <summary>
        /// 公告标识
        /// </summary>
        /// <value>The notice identifier.</value>
        public int NoticeId { get; set; }

        /// <summary>
        /// 公告图片
        /// </summary>
        /// <value>The pic URL.</value>
        public string PicUrl
        {
            get { return _picUrl; }
            set
            {
                _picUrl = value; 
                OnPropertyChanged("PicUrl");
            }
        }

        /// <summary>
        /// 公告类型
        /// </summary>
        /// <value>The type of the notice.</value>
        public NoticeType NoticeType
        {
            get { return _noticeType; }
            set
            {
                _noticeType = value;
                OnPropertyChanged("NoticeType");
            }
        }
        /// <summary>
        /// 是否已读取
        /// </summary>
        /// <value><c>true</c> if this instance is reader; otherwise, <c>false</c>.</value>
        public bool IsReader
        {
            get { return _isReader; }
            set
            {
                _isReader = value;
                base.OnPropertyChanged("IsReader");
            }
        }
        /// <summary>
        /// 公告内容
        /// </summary>
        /// <value>The content.</value>
        public string Content { get; set; }

        /// <summary>
        /// 公告链接
        /// </summary>
        /// <value>The link URL.</value>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        /// <value>The create time.</value>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        /// <value>The expired time.</value>
        public DateTime ExpiredTime { get; set; }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is delete.
        /// </summary>
        /// <value><c>true</c> if this instance is delete; otherwise, <c>false</c>.</value>
        public bool IsDelete { get; set; }

        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Only the properties listed here are copied; one added later but left out gets its
            // default in the copy. The setters raise notifications on the new object before
            // anything can subscribe. Strings and DateTime values are immutable, so sharing them
            // keeps the copy independent.
            return new NoticeMessage()
            {
                Title = this.Title,
                NoticeId = this.NoticeId,
                PicUrl = this.PicUrl,
                NoticeType = this.NoticeType,
                IsReader = this.IsReader,
                Content = this.Content,
                LinkUrl = this.LinkUrl,
                CreateTime = this.CreateTime,
                ExpiredTime = this.ExpiredTime,
                Token = this.Token,
                IsDelete = this.IsDelete,
            };
        }
        /// <summary>
        /// Writing these fields directly skips the notification.
        /// </summary>
        private string _title;
        private string _picUrl;
        private NoticeType  _noticeType;
        private bool _isReader;
    }
}
