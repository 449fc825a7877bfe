/*
 * Shop editing view that combines the message and region-selection contracts with the edited
 * BaseShop, a title, the candidate shops and the visibility of their selector.
 */
using System;
using ZENRIREN.DoMain.Model.Shop;
using System.Windows;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface IShopEditView:IMessageView,IRegionView
    {
        Visibility ShopsSelectionVisibility { get; set; }

        ObservableCollection<BaseShop> Shops { get; set; }

        String Title { get; set; }

        BaseShop Shop { get; set; }
    }
}
