/*
 * Abstract presenter base with one settable command for opening update information.
 */
namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class UpdateMessageBasePresenter : Presenter
    {
        public PPCommand OpenUpdateInfoCommand { get; set; }
    }
}
