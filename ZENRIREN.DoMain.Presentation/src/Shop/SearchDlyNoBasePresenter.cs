/*
 * Abstract presenter adding a command that takes a Trade and a selection command that takes the
 * Window.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class SearchDlyNoBasePresenter : Presenter
    {
        public PPCommand<Trade> DlyNoDetailCommand { get; set; }
        public PPCommand<Window> SelectedCommand { get; set; }
    }
}
