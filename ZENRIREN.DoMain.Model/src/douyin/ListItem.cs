namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// DouyinTrades.list item
    /// </summary>
    public class ListItem
    {
    }
}
