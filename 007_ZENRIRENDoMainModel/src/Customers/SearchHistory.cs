using System;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 搜索历史
    /// </summary>
    [Serializable]
    public class SearchHistory
    {
    }
}
