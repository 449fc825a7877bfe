namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 搜索历史
    /// </summary>
    public class SearchHistory
    {
    }
}
