
/*
 * An abstract presenter with no members of its own; everything it has comes from Presenter.
 */
namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class BillReportBasePresenter : Presenter
    {
    }
}
