namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 搜索结果项 (picked by the account search command)
    /// </summary>
    public class SearchContent
    {
    }
}
