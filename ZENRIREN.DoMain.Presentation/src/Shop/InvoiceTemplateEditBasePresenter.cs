/*
 * Presenter typed on InvoiceTemplate. It adds two commands that receive a Printer and a
 * parameterless checked-change command.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class InvoiceTemplateEditBasePresenter : Presenter<InvoiceTemplate>
    {
        public PPCommand<Printer> DeletePrinterCommand { get; set; }
        public PPCommand<Printer> SelecterPrinterCommand { get; set; }
        public PPCommand CheckedChangedCommand { get; set; }
    }
}
