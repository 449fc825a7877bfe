/*
 * Abstract presenter adding a parameterless update command and an export command that receives the
 * Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PickTableBasePresenter : Presenter
    {
        public PPCommand UpdateDataCommand { get; set; }
        /// <summary>
        /// 导出
        /// </summary>
        public PPCommand<Window> ExportCommand { get; set; }
    }
}
