/*
 * Abstract presenter adding import and file commands that both receive the Window as their
 * parameter.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class ImportBnAndPositionBasePresenter : Presenter
    {
        public PPCommand<Window> ImportCommand { get; set; }
        public PPCommand<Window> OperFileCommand { get; set; }
    }
}
