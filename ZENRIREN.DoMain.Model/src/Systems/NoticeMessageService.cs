/*
 * Handles notice messages in two ways: local storage of NoticeMessage records through
 * INoticeMessageRepository, and remote calls through ApiClientHttp.PostString. Each local method
 * forwards one repository call and turns exceptions into a failed Response with a debug log entry.
 * Remote methods post form fields that include the signed-in account's token from
 * AppStatusService.Account, check the response's Result flag, and decode Data with
 * ConfusionHelper.UnConfusion into the target type. The remote calls therefore need
 * AppStatusService.Account set first; if it is null, the access throws and the caller gets a
 * failed response.
 */
using System;
using System.Collections.Generic;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using System.Reflection;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.Systems
{
    public class NoticeMessageService : BaseService
    {
        /// <summary>
        /// Set once in the constructor and used only by the local storage methods.
        /// </summary>
        private readonly INoticeMessageRepository _noticeMessageRepository;

        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NoticeMessageService(INoticeMessageRepository noticeMessageRepository)
        {
            this._noticeMessageRepository = noticeMessageRepository;
        }
        public Response UpdateNotification(NoticeMessage notification)
        {
            try
            {
                return CreateResponse(_noticeMessageRepository.Save(notification));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateNotification】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response RemoveAll(DateTime endTime)
        {
            try
            {
                // The cutoff time is passed to the repository unchanged; the repository decides
                // which records it removes.
                return CreateResponse(_noticeMessageRepository.RemoveAll(endTime));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveAll】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response RemoveNotification(NoticeMessage notification)
        {
            try
            {
                return CreateResponse(_noticeMessageRepository.Remove(notification));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveNotification】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<IEnumerable<NoticeMessage>> GetNotifications()
        {
            try
            {
                // Unlike the region services, the sequence is returned without copying, so if it
                // is deferred, its enumeration and any error from it happen in the caller.
                return CreateResponse(true, _noticeMessageRepository.FindAll());
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetNotifications】{0}", ex);
                return CreateResponse<IEnumerable<NoticeMessage>>(false, ex.Message);
            }
        }

        public Response AddNotification(NoticeMessage notification)
        {
            try
            {
                return CreateResponse(_noticeMessageRepository.Add(notification));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddNotification】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取商家公告信息
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<NoticeSeller> GetNoticeSeller(BaseShop baseShop)
        {
            try
            {
                // The shop is identified to the server by its ShopIdent, under the seller_nick
                // key.
                var paramsData = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token},
                    {"seller_nick",baseShop.ShopIdent}
                };
                var response = ApiClientHttp.PostString("notice/get_notice_seller", paramsData);
                if (!response.Result)
                {
                    // A false Result becomes a failure whose message shows the server's code and
                    // msg.
                    return CreateResponse<NoticeSeller>(false, $"code:{response.Code} msg:{response.Msg}");
                }

                // There is no null check on Data here, unlike GetSystemNotice, so a missing
                // payload goes to UnConfusion as is.
                var model = ConfusionHelper.UnConfusion<NoticeSeller>(response.Data);
                return CreateResponse(true, model);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetNoticeSeller】{0}", ex);
                return CreateResponse<NoticeSeller>(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取系统公告
        /// </summary>
        /// <returns></returns>
        public Response<Notice> GetSystemNotice()
        {
            try
            {
                var paramsData = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token}
                };
                // System notices need only the account token, with no shop field.
                var response = ApiClientHttp.PostString("system/get_notice", paramsData);
                if (!response.Result)
                {
                    return CreateResponse<Notice>(false, $"code:{response.Code} msg:{response.Msg}");
                }
                // A successful reply with no Data is still reported as a failure, with the message
                // 未找到通知, meaning no notice was found.
                if (response.Data == null)
                {
                    return CreateResponse<Notice>(false, "未找到通知");
                }
                var model = ConfusionHelper.UnConfusion<Notice>(response.Data);
                return CreateResponse(true, model);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetSystemNotice】{0}", ex);
                return CreateResponse<Notice>(false, ex.Message);
            }
        }
        /// <summary>
        /// 更新公告信息
        /// </summary>
        /// <param name="notification"></param>
        /// <returns></returns>
        public Response UpdateNoticeSeller(NoticeMessage notification)
        {
            try
            {
                // The server's message id is taken from the notification's Token property.
                var paramsData = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token},
                    {"msg_id",notification.Token}
                };
                var response = ApiClientHttp.PostString("notice/update_seller_notice", paramsData);
                if (!response.Result)
                {
                    return CreateResponse(false, $"code:{response.Code} msg:{response.Msg}");
                }
                // Success carries no data, and the local NoticeMessage record is not changed here.
                return CreateResponse(true);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateNoticeSeller】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
    }


}
