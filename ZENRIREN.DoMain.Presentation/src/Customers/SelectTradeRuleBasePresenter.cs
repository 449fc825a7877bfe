/*
 * Concrete presenter base whose single command receives the TradeRule being checked.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public class SelectTradeRuleBasePresenter:Presenter
    {
        public PPCommand<TradeRule> CheckTradeRuleCommand { get; set; }
    }
}
