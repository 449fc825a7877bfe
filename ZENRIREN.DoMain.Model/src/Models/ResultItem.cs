/*
 * Pairs one trade's base info with its list of product lines.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class ResultItem
    {
        public C2MBaseInfo baseInfo { get; set; }
        public List<ProductItemsItem> productItems { get; set; }
    }
}
