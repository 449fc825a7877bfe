/*
 * Abstract presenter adding three commands that ignore their parameter, for subclasses to assign.
 */
namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class PrinterSettingBasePresenter : Presenter
    {
        public PPCommand DateChangedCommand { get; set; }
        public PPCommand ResetCommand { get; set; }
        public PPCommand SaveShopShipTypeCommand { get; set; }
    }
}
