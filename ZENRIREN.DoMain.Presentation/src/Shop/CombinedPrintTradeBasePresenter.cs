/*
 * Abstract presenter whose cancel, delivery and invoice commands receive the Window; the two URL
 * commands ignore their parameter.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class CombinedPrintTradeBasePresenter : Presenter
    {
        public PPCommand<Window> CancelCommand { get; set; }
        public PPCommand<Window> DeliveryCommand { get; set; }
        public PPCommand<Window> PrintInvoiceCommand { get; set; }
        public PPCommand OpenUrlCommand { get; set; }
        public PPCommand OpenSFUrlCommand { get; set; }
    }
}
