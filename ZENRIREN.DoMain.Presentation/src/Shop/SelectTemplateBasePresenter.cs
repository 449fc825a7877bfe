/*
 * Abstract presenter adding two parameterless commands and an add-address command that receives
 * the Window.
 */
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class SelectTemplateBasePresenter : Presenter
    {
        public PPCommand CheckedCommand { get; set; }
        public PPCommand OpenUrlCommand { get; set; }
        public PPCommand<Window> AddAddressCommand { get; set; }
    }
}
