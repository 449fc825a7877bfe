/*
 * Presenter typed on Template, declaring eleven commands for a subclass to assign. The two printer
 * commands receive a Printer. AddressLibraryChangedCommand needs a non-null int because
 * PPCommand<int> unboxes it. The other eight ignore their parameter.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class TemplateEditBasePresenter : Presenter<Template>
    {
        public PPCommand<Printer> DeletePrinterCommand { get; set; }
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
        public PPCommand<Printer> SelecterPrinterCommand { get; set; }
        public PPCommand SelectShopCommand { get; set; }
        public PPCommand SelectPointCommand { get; set; }
        public PPCommand SelectedAddressCommand { get; set; }
        public PPCommand<int> AddressLibraryChangedCommand { get; set; }
        public PPCommand OpenUrlCommand { get; set; }
        public PPCommand ShopEditCommand { get; set; }
        public PPCommand IsDefaultAddCommand { get; set; }
    }
}
