/*
 * Presenter typed on Notification, adding an update command that receives a Notification and a
 * parameterless add command.
 */
using ZENRIREN.DoMain.Model.Systems;

namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class NotificationManagerBasePresenter : Presenter<Notification>
    {
        public PPCommand<Notification> UpdateCommand { get; set; }
        public PPCommand AddCommand { get; set; }
    }
}
