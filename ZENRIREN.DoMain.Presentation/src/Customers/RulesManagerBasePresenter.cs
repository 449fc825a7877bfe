/*
 * Concrete presenter base for the rules list: add, delete and refresh take no argument, while
 * update receives the Rules item to change.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public class RulesManagerBasePresenter:Presenter
    {
        public PPCommand AddRulesCommand { get; set; }
        public PPCommand DeleteRulesCommand { get; set; }
        public PPCommand<Rules> UpdateRulesCommand { get; set; }
        public PPCommand RefreshRulesCommand { get; set; }
    }
}
