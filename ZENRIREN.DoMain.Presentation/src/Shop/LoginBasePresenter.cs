/*
 * Presenter typed on BaseShop adding three parameterless commands; OnSaveChange and DeleteCommand
 * therefore carry a BaseShop.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class LoginBasePresenter : Presenter<BaseShop>
    {
        public PPCommand LoginCommand { get; set; }
        public PPCommand OpenUrlCommand { get; set; }
        public PPCommand OpenFileCommand { get; set; }
    }
}
