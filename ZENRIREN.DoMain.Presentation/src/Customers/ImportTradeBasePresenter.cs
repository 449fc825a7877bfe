/*
 * Abstract presenter base for importing trades, with settable commands to open a file, pick an
 * operator status or a trade rule, and delete.
 */
using ZENRIREN.DoMain.Presentation.Model;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class ImportTradeBasePresenter:Presenter
    {
        public PPCommand OpenFileCommand { get; set; }

        public PPCommand<OperatorStatusModel> SelectOperatorStatusCommand { get; set; }

        public PPCommand SelectTradeRuleCommand { get; set; }

        public PPCommand DeleteCommand { get; set; }
    }
}
