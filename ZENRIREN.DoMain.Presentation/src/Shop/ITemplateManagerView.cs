/*
 * View contract listing templates, with a Visibility flag for showing the message inherited from
 * IMessageView.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.ObjectModel;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface ITemplateManagerView : IMessageView
    {
        ObservableCollection<Template> Templates { get; set; }

        Visibility MessageVisibility { get; set; }
    }
}
