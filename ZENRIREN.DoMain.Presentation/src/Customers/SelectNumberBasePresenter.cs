/*
 * Abstract presenter base with one parameterless, settable number-change command.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class SelectNumberBasePresenter : Presenter
    {
        public PPCommand NumberChangedCommand { get; set; }
    }
}
