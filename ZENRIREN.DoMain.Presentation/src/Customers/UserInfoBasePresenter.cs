/*
 * Abstract presenter base with one settable command for changing the mobile number.
 */
namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class UserInfoBasePresenter : Presenter
    {
        public PPCommand ChangeMobileCommand { get; set; }
    }
}
