/*
 * Main trade view contract gathering shop trees, scale models, shops, templates, print controls,
 * the selected trade or trades, and DevExpress docking layout items.
 */
using DevExpress.Xpf.Docking;
using ZENRIREN.DoMain.Presentation.Model;
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.ObjectModel;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface ITradeView
    {
        ObservableCollection<ShopTreeView> ShopTreeViews { get; set; }
        ObservableCollection<ScaleModel> ScaleModels { get; set; }
        ScaleModel SelectedScaleModel { get; set; }
        ObservableCollection<BaseShop> Shops { get; set; }

        /// <summary>
        /// SelectTrade holds one Trade while SelectTrades holds a collection, and nothing in this
        /// contract links the two.
        /// </summary>
        Trade SelectTrade { get; set; }

        BaseLayoutItemCollection BaseLayoutItems { get; set; }

        bool IsShopItemOpen { get; set; }

        ObservableCollection<ShopMenuModel> ShopMenuModel { get; set; }

        ObservableCollection<Trade> SelectTrades { get; set; }
        ObservableCollection<PrintControlsModel> PrintControls { get; set; }

        int SelectedIndex { get; set; }

        ObservableCollection<Template> Templates { get; set; }
        Template SelectedTemplate { get; set; }
        /// <summary>
        /// SelectedTemplate and SelectedTemplateIndex are both settable, and this contract does not
        /// tie one to the other, so an implementation has to keep them consistent itself.
        /// </summary>
        int SelectedTemplateIndex { get; set; }

        System.Windows.Visibility TemplateVisibility { get; set; }

        System.Windows.Visibility TradeVisibility { get; set; }

        string CurrentPoint { get; set; }
        bool FontEnable { get; set; }
    }
}
