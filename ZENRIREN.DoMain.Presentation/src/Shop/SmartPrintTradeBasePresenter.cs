/*
 * Abstract presenter adding cancel and print commands that both receive the Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class SmartPrintTradeBasePresenter : Presenter
    {
        public PPCommand<Window> CancelCommand { get; set; }
        public PPCommand<Window> PrintCommand { get; set; }
    }
}
