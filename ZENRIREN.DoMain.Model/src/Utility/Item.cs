namespace ZENRIREN.DoMain.Model.Utility
{
    /// <summary>
    /// Item element under Ini in the update file.
    /// </summary>
    public class Item
    {
    }
}
