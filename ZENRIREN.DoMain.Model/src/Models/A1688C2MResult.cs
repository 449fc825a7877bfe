/*
 * Paged list reply: result holds the trade items, totalRecord the count the reply reports, and
 * success the outcome flag.
 */
using ZENRIREN.DoMain.Model.Models;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class A1688C2MResult : C2MBaseMessage
    {
        public List<ResultItem> result { get; set; }
        public bool success { get; set; }
        public int totalRecord { get; set; }
    }
}
