/*
 * A grid column header that keeps its column position from before columns were rearranged; it is
 * serializable so BinaryFormatter cloning of a grid can copy it.
 */
using System;

namespace ZENRIREN.DoMain.Model.Models
{
   [Serializable]
    public class HeaderItem: TextPrintItemBase
    {
        /// <summary>
        /// 显示索引(调整列前，所处的位置)
        /// </summary>
        public int DisplayIndex { get; set; }
    }
}
