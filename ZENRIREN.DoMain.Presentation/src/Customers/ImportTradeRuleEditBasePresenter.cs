/*
 * Abstract presenter over TradeRule for editing an import rule: choosing rule items by type,
 * picking an Excel file and its columns, and saving.
 */
using ZENRIREN.DoMain.Presentation.Model;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class ImportTradeRuleEditBasePresenter:Presenter<TradeRule>
    {
        /// <summary>
        /// The RuleItemType argument is one of Trade, Goods, Logistic or Othor.
        /// </summary>
        public PPCommand<RuleItemType> SelectRuleItemsCommand { get; set; }

        public PPCommand SelectExcelFileCommand { get; set; }

        public PPCommand<RuleItemModel> SelectColumnCommand { get; set; }

        public PPCommand<RuleItemModel> ColumnCommand { get; set; }

        public PPCommand SaveForTradesCommand { get; set; }

        public PPCommand TradeNoChangeCommand { get; set; }

        public PPCommand OpenRuleFileCommand { get; set; }
    }
}
