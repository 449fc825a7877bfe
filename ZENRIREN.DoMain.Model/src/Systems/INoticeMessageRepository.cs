/*
 * Long-keyed NoticeMessage repository with a bulk delete that takes a cutoff DateTime, plus a
 * three-value NoticeType enum.
 */
using System;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Systems
{
    public interface INoticeMessageRepository : IRepository<NoticeMessage, long>, IReadOnlyRepository<NoticeMessage, long>
    {
        bool RemoveAll(DateTime endTime);
    }

    public enum NoticeType
    {
        系统通知,
        店铺通知,
        续费通知
    }
}
