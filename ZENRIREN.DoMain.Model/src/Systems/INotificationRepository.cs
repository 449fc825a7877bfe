using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Systems
{
    /// <summary>
    /// 系统通知
    /// </summary>
    public interface INotificationRepository : IRepository<Notification, long>, IReadOnlyRepository<Notification, long>
    {
    }
}
