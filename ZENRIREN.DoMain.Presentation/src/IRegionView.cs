/*
 * View contract for region selection: the selected state, city and district, plus the Region
 * collections offered at each of the three levels.
 */
using System.Collections.ObjectModel;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation
{
    public interface IRegionView
    {
        Region SelectedState { get; set; }
        Region SelectedCity { get; set; }

        Region SelectedDistrict { get; set; }

        ObservableCollection<Region> States { get; set; }

        ObservableCollection<Region> Citys { get; set; }

        ObservableCollection<Region> Districts { get; set; }

    }
}
