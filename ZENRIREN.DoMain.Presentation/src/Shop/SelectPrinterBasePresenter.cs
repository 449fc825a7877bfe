/*
 * Presenter typed on Printer, adding one parameterless URL command.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class SelectPrinterBasePresenter : Presenter<Printer>
    {
        public PPCommand OpenUrlCommand { get; set; }
    }
}
