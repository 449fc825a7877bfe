/*
 * Abstract presenter adding one command whose parameter must be a SmartSetType value.
 */
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class AboutSmartShipBasePresenter : Presenter
    {
        public PPCommand<SmartSetType> SmartShipSetCommand { get; set; }
    }
}
