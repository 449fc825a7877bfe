/*
 * Abstract presenter adding an ignore command that receives the Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class MissedTradesBasePresenter : Presenter
    {
        public PPCommand<Window> IgnoreMissedTradesCommand { get; set; }
    }
}
