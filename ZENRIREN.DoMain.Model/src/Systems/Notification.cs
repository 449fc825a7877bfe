/*
 * Holds one notification for display and storage: a title, a time, content, a read flag, a type,
 * and IsRepeat and IsAdd flags. It derives from BaseModel, and only Title and NotificationTime
 * raise change events, so bound views see edits to those two properties and not to the rest.
 */
using System;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Infrastructure.Domain; 

namespace ZENRIREN.DoMain.Model.Systems
{
    /// <summary>
    /// 通知信息
    /// </summary>
    public class Notification : BaseModel
    {
        public long Id { get; set; }

        private string _title;

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                // The event name string must match the property name for bindings to pick up the
                // change.
                OnPropertyChanged("Title");
            }
        }

        private DateTime _notificationTime;

        /// <summary>
        /// 通知时间
        /// </summary>
        public DateTime NotificationTime
        {
            get { return _notificationTime; }
            set
            {
                _notificationTime = value;
                OnPropertyChanged("NotificationTime");
            }
        }

        /// <summary>
        /// 通知内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsReader { get; set; }
        /// <summary>
        /// 通知类型
        /// </summary>
        public int NotificationType { get; set; }

        /// <summary>
        /// 是否重复
        /// </summary>
        public bool IsRepeat { get; set; }
        /// <summary>
        /// 是否是添加操作
        /// </summary>
        public bool IsAdd { get; set; }
    }
}
