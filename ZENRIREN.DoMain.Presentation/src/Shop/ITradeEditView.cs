/*
 * Trade editing view: the message and region contracts plus the Trade being edited.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface ITradeEditView:IMessageView,IRegionView
    {
        Trade Trade { get; set; }
    }
}
