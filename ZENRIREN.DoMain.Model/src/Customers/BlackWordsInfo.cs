using System;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 黑词管理
    /// </summary>
    [Serializable]
    public class BlackWordsInfo
    {
        /// <summary>
        /// The word starts as an empty string rather than null, so a new instance can be saved or
        /// compared without a null check.
        /// </summary>
        public BlackWordsInfo()
        {
            BlackWord="";
        }

        /// <summary>
        /// 主键
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 黑词
        /// </summary>
        public string BlackWord { get; set; }
    }
}
