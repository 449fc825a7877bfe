/*
 * Abstract presenter adding a download command whose parameter must be an int.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class DownLoadTradesBasePresenter : Presenter
    {
        public PPCommand<int> DownLoadTradeCommand { get; set; }
    }
}
