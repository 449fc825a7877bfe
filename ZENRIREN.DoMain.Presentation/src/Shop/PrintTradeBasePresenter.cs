/*
 * Abstract presenter whose cancel and delivery commands receive the Window; the invoice and both
 * URL commands take no parameter.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PrintTradeBasePresenter : Presenter
    {
        public PPCommand<Window> CancelCommand { get; set; }
        public PPCommand<Window> DeliveryCommand { get; set; }
        public PPCommand PrintInvoiceCommand { get; set; }
        public PPCommand OpenUrlCommand { get; set; }
        public PPCommand OpenSFUrlCommand { get; set; }
    }
}
