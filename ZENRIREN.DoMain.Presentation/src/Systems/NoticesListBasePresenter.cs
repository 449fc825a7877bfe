/*
 * Abstract presenter whose four commands each receive the bound NoticeMessage; a parameter of
 * another type fails the cast in PPCommand<T>.
 */
using ZENRIREN.DoMain.Model.Systems;

namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class NoticesListBasePresenter : Presenter
    {
        public PPCommand<NoticeMessage> RemoveNoticeCommand { get; set; }
        public PPCommand<NoticeMessage> NoticeCommand { get; set; }
        public PPCommand<NoticeMessage> SignReaderCommand { get; set; }
        public PPCommand<NoticeMessage> SelectOperatorStatusCommand { get; set; }
    }
}
