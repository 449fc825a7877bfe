/*
 * Abstract presenter over TradeRule for managing the rule list; most commands receive the
 * TradeRule they act on, while adding a rule takes no argument.
 */
using ZENRIREN.DoMain.Model.Customers;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class ImportTradeRuleManageBasePresenter : Presenter<TradeRule>
    {
        public PPCommand<TradeRule> EditCommand { get; set; }

        public PPCommand<TradeRule> EditRuleEnableCommand { get; set; }

        public PPCommand<TradeRule> DeleteRuleCommand { get; set; }

        public PPCommand AddRuleCommand { get; set; }

        public PPCommand<TradeRule> OpenRuleFileCommand { get; set; }
    }
}
