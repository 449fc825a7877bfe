using System;

namespace ZENRIREN.DoMain.Model.Utility
{
    /// <summary>
    /// Item element under Ini in the update file.
    /// </summary>
    [Serializable]
    public class Item
    {
    }
}
