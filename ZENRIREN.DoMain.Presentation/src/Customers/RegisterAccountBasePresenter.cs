/*
 * Abstract presenter base declaring GetValiCodeCommand and ContactCommand, both parameterless and
 * settable.
 */
namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class RegisterAccountBasePresenter :Presenter
    {
        public PPCommand GetValiCodeCommand { get; set; }

        public PPCommand  ContactCommand { get; set; }
    }
}
