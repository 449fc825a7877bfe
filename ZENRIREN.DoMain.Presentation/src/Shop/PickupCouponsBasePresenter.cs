/*
 * Abstract presenter adding one command whose parameter must be a CouponsEnum value.
 */
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PickupCouponsBasePresenter : Presenter
    {
        public PPCommand<CouponsEnum> CouponsStateChangeCommand { get; set; }
    }
}
