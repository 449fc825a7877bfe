/*
 * Abstract presenter declaring nine commands for a subclass to assign. Only OpenAdCommand and
 * SetupTemplateCommand use their parameter, taking a string and the Window respectively. The rest
 * ignore whatever the binding passes, and each stays null until assigned.
 */
using ZENRIREN.DoMain.Model.Enum;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PreOrderViewBasePresenter : Presenter
    {
        public PPCommand SelectedTemplateCommand { get; set; }
        public PPCommand SelectedRetrunTemplateCommand { get; set; }
        public PPCommand SelectedWeightCommand { get; set; }
        public PPCommand<string> OpenAdCommand { get; set; }
        public PPCommand<Window> SetupTemplateCommand { get; set; }
        public PPCommand PickupCouponsCommnad { get; set; }
        public PPCommand PrintCommand { get; set; }
        public PPCommand OpenUrlCommand { get; set; }
        public PPCommand SelectedPrintTypeCommand { get; set; }
    }
}
