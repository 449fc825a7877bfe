/*
 * Abstract presenter base with unlock and index-change commands, plus a report command that
 * receives a WPF Window as its argument.
 */
using ZENRIREN.DoMain.Model.Customers;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class OplbMessageBoxBasePresenter:Presenter
    {
        public PPCommand UnlockCommand { get; set; }
       
        public PPCommand<Window> ShowReportCommand { get; set; }

        public PPCommand IndexChangedCommand { get; set; }
    }
}
