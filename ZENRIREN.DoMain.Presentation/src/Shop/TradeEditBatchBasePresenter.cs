/*
 * Abstract presenter adding two change commands that ignore their parameter.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class TradeEditBatchBasePresenter : Presenter
    {
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
    }
}
