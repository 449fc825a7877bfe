/*
 * Template editing view that adds logistics and shop lists, their selections and the current
 * Template to the message and region contracts.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface ITemplateEditView:IMessageView,IRegionView
    {
        ObservableCollection<Logistics> Logistics { get; set; }

        ObservableCollection<BaseShop> Shops { get; set; }

        Template CurrenTemplate { get; set; }

        Logistics SelectedLogistics { get; set; }

        BaseShop SelectedBaseShop { get; set; }
    }
}
