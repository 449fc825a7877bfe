/*
 * Stores and reads Notification records through an injected INotificationRepository, with one
 * repository call per method. Each method wraps the result in a Response and turns any exception
 * into a failed response carrying the message, with the full exception logged at debug level.
 */
using System;
using System.Collections.Generic;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using System.Reflection;

namespace ZENRIREN.DoMain.Model.Systems
{
    public class NotificationService : BaseService
    {
        /// <summary>
        /// The only dependency; a null value passed to the constructor shows up as failed
        /// responses, since the resulting exception is caught in each method.
        /// </summary>
        private readonly INotificationRepository _notificationRepository;

        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NotificationService(INotificationRepository notificationRepository)
        {
            this._notificationRepository = notificationRepository;
        }
        public Response UpdateNotification(Notification notification)
        {
            try
            {
                // Updates go through Save and inserts through Add; the repository's result is
                // handed to CreateResponse unchanged.
                return CreateResponse(_notificationRepository.Save(notification));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateNotification】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response RemoveNotification(Notification notification)
        {
            try
            {
                return CreateResponse(_notificationRepository.Remove(notification));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveNotification】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<IEnumerable<Notification>> GetNotifications()
        {
            try
            {
                // The sequence is returned without copying, so if the repository defers the query,
                // its enumeration happens in the caller, outside this try.
                return CreateResponse(true, _notificationRepository.FindAll());
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetNotifications】{0}", ex);
                return CreateResponse<IEnumerable<Notification>>(false, ex.Message);
            }
        }

        public Response AddNotification(Notification notification)
        {
            try
            {
                return CreateResponse(_notificationRepository.Add(notification));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddNotification】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
    }
}
