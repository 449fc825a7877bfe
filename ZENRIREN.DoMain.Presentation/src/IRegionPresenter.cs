/*
 * Contract for presenters that handle state, city and shop selection changes through parameterless
 * commands.
 */
namespace ZENRIREN.DoMain.Presentation
{
    public interface IRegionPresenter
    {
        PPCommand StateChangedCommand { get; set; }
        PPCommand CityChangedCommand { get; set; }
        PPCommand ShopChangeCommand { get; set; }
    }
}
