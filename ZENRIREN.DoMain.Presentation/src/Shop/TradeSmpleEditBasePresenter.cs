/*
 * Abstract presenter adding a save-for-all command that receives the Window and two parameterless
 * change commands.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class TradeSmpleEditBasePresenter : Presenter
    {
        public PPCommand<Window> SaveForAllCommand { get; set; }
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
    }
}
