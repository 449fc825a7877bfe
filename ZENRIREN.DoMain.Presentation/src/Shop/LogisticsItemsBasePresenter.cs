/*
 * Presenter typed on Template, adding one parameterless selection command for subclasses to
 * assign.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class LogisticsItemsBasePresenter : Presenter<Template>
    {
        public PPCommand SelectedLogisticsCommand { get; set; }
    }
}
