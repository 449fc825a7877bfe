/*
 * Abstract presenter base exposing one settable logistics-check command that takes a string
 * argument.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class CheckLogisticsBasePresenter:Presenter
    {
        public PPCommand<string> CheckLogisticsCommand { get; set; }
    }
}
