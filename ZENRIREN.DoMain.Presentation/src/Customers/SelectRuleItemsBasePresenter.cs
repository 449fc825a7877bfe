/*
 * Abstract presenter base whose single command receives the checked rule item as a string.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class SelectRuleItemsBasePresenter:Presenter
    {
        public PPCommand<string> CheckRuleItemCommand { get; set; }
    }
}
