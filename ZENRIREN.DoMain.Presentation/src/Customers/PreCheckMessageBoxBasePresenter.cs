/*
 * Abstract presenter base declaring a single settable command for opening a URL.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class PreCheckMessageBoxBasePresenter : Presenter
    {
        public PPCommand OpenUrlCommand { get; set; }
    }
}
