/*
 * Empty abstract presenter base; all behaviour comes from Presenter or from subclasses.
 */
namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class PreviewTradeBasePresenter : Presenter
    {
    }
}
