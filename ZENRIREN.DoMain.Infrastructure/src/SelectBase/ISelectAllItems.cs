using System;

namespace ZENRIREN.DoMain.Infrastructure.SelectBase
{
    /// <summary>
    /// A list owner with a "select all" switch; SelectAllItemsAction applies the new value to
    /// the items.
    /// </summary>
    public interface ISelectAllItems
    {
        bool IsSelectAllItems { get; set; }

        Action<bool> SelectAllItemsAction { get; set; }
    }
}
