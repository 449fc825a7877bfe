/*
 * Presenter base that is not abstract, with parameterless state, city and check commands, so it
 * can be instantiated directly.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public class RulesEditBasePresenter : Presenter
    {
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
        public PPCommand CheckCommand { get; set; }
    }
}
