/*
 * Abstract presenter that inherits everything and adds no members.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PrintOrdinaryTradeBasePresenter : Presenter
    {

    }
}
