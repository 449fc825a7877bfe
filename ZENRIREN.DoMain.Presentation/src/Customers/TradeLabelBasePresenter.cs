/*
 * Abstract presenter over TradeLabel; update acts on the TradeLabel it is passed, while add takes
 * no argument.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class TradeLabelBasePresenter:Presenter<TradeLabel>
    {
        public PPCommand<TradeLabel> UpdateCommand { get; set; }

        public PPCommand AddCommand { get; set; }
    }
}
