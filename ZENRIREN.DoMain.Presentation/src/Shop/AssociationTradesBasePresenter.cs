/*
 * Abstract presenter adding a print command that receives the Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class AssociationTradesBasePresenter : Presenter
    {
        public PPCommand<Window> PrintTradesCommand { get; set; }
    }
}
