/*
 * Presenter typed on BaseShop whose three commands each receive the bound BaseShop as their
 * parameter.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class ShopManagerBasePresenter : Presenter<BaseShop>
    {
        public PPCommand<BaseShop> UpdateCommand { get; set; }
        public PPCommand<BaseShop> EditEnableShopCommand { get; set; }
        public PPCommand<BaseShop> EnableIsSmartShopCommand { get; set; }
    }
}
