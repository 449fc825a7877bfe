/*
 * Abstract presenter declaring the command set of a goods screen, for a subclass to assign. Most
 * commands are PPCommand and ignore their parameter. The typed ones cast theirs, so the string
 * commands receive the bound text, and null passes that cast as null.
 */
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Presentation.Model;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class GoodsManagerBasePresenter : Presenter
    {
        public PPCommand SelectedGoodsChangedCommand { get; set; }
        public PPCommand DownLoadGoodsCommand { get; set; }
        /// <summary>
        /// The binding parameter must be a GoodsStateEnum; a null or differently typed parameter
        /// fails the cast in PPCommand&lt;T&gt;.Execute.
        /// </summary>
        public PPCommand<GoodsStateEnum> GoodStateChangeCommand { get; set; }
        public PPCommand RefreshGoodsCommand { get; set; }
        public PPCommand RemoveGoodsCommand { get; set; }
        public PPCommand RemoveCompletelyGoodsCommand { get; set; }
        public PPCommand ReductionGoodsCommand { get; set; }
        public PPCommand<string> EditGoodsShortNameCommand { get; set; }
        public PPCommand PreviewGoodsKeysCommand { get; set; }
        public PPCommand SaveGoodsKeysCommnad { get; set; }
        public PPCommand<string> SearchCommand { get; set; }
        public PPCommand ClearShortNameCommand { get; set; }
        public PPCommand<string> OpenGoodsCommand { get; set; }
        public PPCommand ExportGoodsCommand { get; set; }
        public PPCommand EmportGoodsCommand { get; set; }
        public PPCommand AddGoodsCommand { get; set; }
    }
}
