/*
 * View contract pairing the available scene modules and printers with the currently selected one
 * of each, plus the inherited Message.
 */
using ZENRIREN.DoMain.Presentation.Model;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface ISelectPrinterView : IMessageView
    {
        ObservableCollection<SceneModule> SceneModules { get; set; }

        ObservableCollection<PrinterModel> Printers { get; set; }

        PrinterModel SelectedPrinterModel { get; set; }

        SceneModule SelectedSceneModule { get; set; }
    }
}
