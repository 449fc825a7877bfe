/*
 * Abstract presenter base for editing a trade label, with item selection, a select command that
 * takes a string, state and city changes, and a buy-sign command.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class TradeLabelEditBasePresenter : Presenter
    {
        public PPCommand SelectItemsCommand { get; set; }
        public PPCommand<string> SelectCommand { get; set; }
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
        public PPCommand BuySignCommand { get; set; }
    }
}
