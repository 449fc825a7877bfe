/*
 * Empty abstract presenter base, so subclasses supply everything beyond what Presenter gives.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class FreePrintConfirmBasePresenter:Presenter
    {
    }
}
