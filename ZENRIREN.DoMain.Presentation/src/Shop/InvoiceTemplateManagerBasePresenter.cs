/*
 * Presenter typed on InvoiceTemplate; its three commands each receive the bound InvoiceTemplate,
 * like the inherited DeleteCommand.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class InvoiceTemplateManagerBasePresenter : Presenter<InvoiceTemplate>
    {
        public PPCommand<InvoiceTemplate> EditCommand { get; set; }
        public PPCommand<InvoiceTemplate> EditEnableTemplateCommand { get; set; }
        public PPCommand<InvoiceTemplate> EditProjectCommand { get; set; }
    }
}
