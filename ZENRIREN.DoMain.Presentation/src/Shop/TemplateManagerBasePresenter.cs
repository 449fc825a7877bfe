/*
 * Presenter typed on Template. Four commands receive the bound Template, while ExportAllCommand
 * and ImportCommand are plain PPCommand instances that ignore any parameter.
 */
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class TemplateManagerBasePresenter : Presenter<Template>
    {
        public PPCommand<Template> EditCommand { get; set; }
        public PPCommand<Template> EditEnableTemplateCommand { get; set; }
        public PPCommand<Template> EditProjectCommand { get; set; }
        public PPCommand<Template> ExportCommand { get; set; }
        public PPCommand ExportAllCommand { get; set; }
        public PPCommand ImportCommand { get; set; }
    }
}
