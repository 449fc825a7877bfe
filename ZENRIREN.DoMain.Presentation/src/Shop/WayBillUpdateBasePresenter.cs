/*
 * Abstract presenter adding a parameterless change command and two commands that receive the
 * Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class WayBillUpdateBasePresenter : Presenter
    {
        public PPCommand LogisticsChangedCommand { get; set; }
        public PPCommand<Window> WayBillUpdateTradeCommand { get; set; }
        public PPCommand<Window> WayBillReprintCommand { get; set; }
    }
}
