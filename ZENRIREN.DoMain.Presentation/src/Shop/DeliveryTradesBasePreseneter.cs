/*
 * Adds three Window commands plus DeliveryTradesCommand, which needs a non-null int because
 * PPCommand<int> unboxes its parameter.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class DeliveryTradesBasePreseneter : Presenter
    {
        public PPCommand<int> DeliveryTradesCommand { get; set; }
        public PPCommand<Window> CancelCommand { get; set; }
        public PPCommand<Window> DeliveryCommand { get; set; }
        public PPCommand<Window> CheckFailTradesCommand { get; set; }
    }
}
