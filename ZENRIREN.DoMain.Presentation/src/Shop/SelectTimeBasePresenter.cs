/*
 * Non-abstract presenter adding a download command that takes the Window and a parameterless
 * date-change command.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public class SelectTimeBasePresenter : Presenter
    {
        public PPCommand<Window> DownLoadTradesCommand { get; set; }
        public PPCommand DateChangedCommand { get; set; }
    }
}
