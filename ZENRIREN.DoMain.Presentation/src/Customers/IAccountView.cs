/*
 * View contract with four Visibility switches for the shop and search panels and trees, plus the
 * bound Account, the search text and the search history collection.
 */
using System.Windows;
using ZENRIREN.DoMain.Model.Customers;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public interface IAccountView
    {
        Visibility ShopsVisibility { get; set; }

        Visibility SearchVisibility { get; set; }

        Visibility SearchTreeViewVisibility { get; set; }

        Visibility ShopsTreeViewVisibility { get; set; }

        Account Account { get; set; }

        string SearchText { get; set; }

        ObservableCollection<SearchHistory> SearchHistorysCollection { get; set; }
    }
}
