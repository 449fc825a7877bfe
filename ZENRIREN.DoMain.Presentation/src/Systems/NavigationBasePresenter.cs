/*
 * Abstract presenter adding one command that receives the Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class NavigationBasePresenter : Presenter
    {
        public PPCommand<Window> PreCommand { get; set; }
    }
}
