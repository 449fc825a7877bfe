/*
 * Pairs a trade count with a list of tid and app pairs. The count is a separate int, so nothing
 * keeps it equal to TradeList.Count.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class MatrixTradeListResponse
    {
        public int TradeCount { get; set; }
        public List<MatrixTrade> TradeList { get; set; }
    }

    [System.Serializable]
    public class MatrixTrade
    {
        private string _tid;
        private string _app;
        public string Tid
        {
            get { return _tid; }
            set { _tid = value; }
        }

        public string App
        {
            get { return _app; }
            set { _app = value; }
        }
    }
}
