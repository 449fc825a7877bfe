/*
 * A plain, non-notifying label item with a display text, property name, add flags and regions.
 * Nothing ties SelectedRegion to the Regions list.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class TradeLabelItemModel
    {
        public string Display { get; set; }

        public string Property { get; set; }

        public bool IsAdd { get; set; }

        public bool IsShowAdd { get; set; }

        public Region SelectedRegion { get; set; }

        /// <summary>
        /// 收件地区
        /// </summary>
        public List<Region> Regions { get; set; }
    }
}
