/*
 * Abstract presenter base whose single command receives the checked trade label item as a string.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class SelectTradeLabelItemsBasePresenter:Presenter
    {
        public PPCommand<string> CheckTradeLabelItemCommand { get; set; }
    }
}
