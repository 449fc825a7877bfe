/*
 * Runs NoticeMessageService and NotificationService against the database after BootStrapper and
 * Db.EnsureUpToDate, checking that each record's fields survive the round trip, which edits an
 * update keeps, and what listing and removal leave. Fixed past times are used for creation and
 * notification, so RemoveAll's cut-off can be tested at an exact boundary.
 */
using System;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Systems;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Local notices and notifications (J14), through the services BootStrapper joins.
    /// </summary>
    [Collection("ppserver")]
    public class NoticeTests
    {
        public NoticeTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
        }

        /// <summary>
        /// PicUrl is left unset and reads back as an empty string.
        /// </summary>
        static NoticeMessage Notice(string title, DateTime created)
        {
            return new NoticeMessage { Title = title, Content = "内容" + title, LinkUrl = "http://link/" + title, NoticeType = NoticeType.续费通知, CreateTime = created, Token = "tk" };
        }

        [Fact]
        public void NoticeMessage_IsStoredListedUpdatedAndRemoved_AndRemoveAllDropsOnlyOlderOnes()
        {
            var service = ObjectFactory.GetInstance<NoticeMessageService>();
            var cut = new DateTime(2010, 6, 1, 12, 0, 0);
            var old = Notice("旧公告", cut.AddDays(-1));
            var edge = Notice("当日公告", cut);

            Assert.True(service.AddNotification(old).IsSuccess);
            Assert.True(service.AddNotification(edge).IsSuccess);
            // Adding writes the new id into the notice, and the later add gets the larger id.
            Assert.True(old.NoticeId > 0 && edge.NoticeId > old.NoticeId);
            var stored = service.GetNotifications().Data.Single(n => n.NoticeId == old.NoticeId);
            Assert.Equal(new object[] { "旧公告", "内容旧公告", "http://link/旧公告", NoticeType.续费通知, "", cut.AddDays(-1), false },
                new object[] { stored.Title, stored.Content, stored.LinkUrl, stored.NoticeType, stored.PicUrl, stored.CreateTime, stored.IsReader });

            edge.IsReader = true;
            edge.Title = "已读公告";
            Assert.True(service.UpdateNotification(edge).IsSuccess);
            stored = service.GetNotifications().Data.Single(n => n.NoticeId == edge.NoticeId);
            Assert.True(stored.IsReader);
            Assert.Equal("已读公告", stored.Title);

            // RemoveAll drops notices created before the cut and keeps one created exactly at it:
            // old, a day earlier, goes, and edge stays.
            Assert.True(service.RemoveAll(cut).IsSuccess);
            var left = service.GetNotifications().Data.Select(n => n.NoticeId).ToList();
            Assert.DoesNotContain(old.NoticeId, left);
            Assert.Contains(edge.NoticeId, left);
            Assert.True(service.RemoveNotification(edge).IsSuccess);
            // A notice already removed can't be removed again.
            Assert.False(service.RemoveNotification(edge).IsSuccess);
        }

        [Fact]
        public void Notification_IsListedUntilRead_KeepsItsType_AndIsRemoved()
        {
            var service = ObjectFactory.GetInstance<NotificationService>();
            var time = new DateTime(2011, 7, 1, 9, 30, 0);
            var notification = new Notification { Title = "提醒", Content = "请续费", NotificationTime = time, NotificationType = 2, IsRepeat = true };

            Assert.True(service.AddNotification(notification).IsSuccess);
            Assert.True(notification.Id > 0);
            var stored = service.GetNotifications().Data.Single(n => n.Id == notification.Id);
            Assert.Equal(new object[] { "提醒", "请续费", time, 2, true, false },
                new object[] { stored.Title, stored.Content, stored.NotificationTime, stored.NotificationType, stored.IsRepeat, stored.IsReader });

            notification.Title = "提醒改";
            notification.NotificationType = 3;
            // The update keeps the new title but not the new type, which reads back as 2.
            Assert.True(service.UpdateNotification(notification).IsSuccess);
            stored = service.GetNotifications().Data.Single(n => n.Id == notification.Id);
            Assert.Equal("提醒改", stored.Title);
            Assert.Equal(2, stored.NotificationType);

            notification.IsReader = true;
            Assert.True(service.UpdateNotification(notification).IsSuccess);
            // Once IsReader is saved as true the notification no longer appears in
            // GetNotifications, though removing it still succeeds.
            Assert.DoesNotContain(service.GetNotifications().Data, n => n.Id == notification.Id);
            Assert.True(service.RemoveNotification(notification).IsSuccess);
            Assert.False(service.RemoveNotification(notification).IsSuccess);
        }
    }
}
