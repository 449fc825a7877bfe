/*
 * Abstract presenter declaring nine commands for a subclass to assign. All of them ignore their
 * parameter except AddressLibraryChangedCommand, which needs a non-null int because PPCommand<int>
 * unboxes it.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class ShopEditBasePresenter : Presenter
    {
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
        public PPCommand ShopChangeCommand { get; set; }
        public PPCommand AccessTokenCommand { get; set; }
        public PPCommand CopyCommand { get; set; }
        public PPCommand PasteCommand { get; set; }
        public PPCommand CancelCommand { get; set; }
        public PPCommand SelectedAddressCommand { get; set; }
        public PPCommand<int> AddressLibraryChangedCommand { get; set; }
    }
}
