/*
 * Empty abstract presenter base for a progress window, so subclasses add everything.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class ProgressWindowBasePresenter : Presenter
    {
    }
}
