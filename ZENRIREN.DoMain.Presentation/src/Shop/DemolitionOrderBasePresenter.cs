/*
 * Abstract presenter adding print, preview, revoke and delivery commands that take no parameter.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class DemolitionOrderBasePresenter : Presenter
    {
        public PPCommand PrintTradeCommand { get; set; }
        public PPCommand PreviewTradeCommand { get; set; }
        public PPCommand RevokeTradeCommand { get; set; }
        public PPCommand DeliveryTradesCommand { get; set; }
    }
}
