/*
 * Receives the area-tree reply. code, msg, sub_code and sub_msg report the outcome, and data lists
 * the top-level areas, whose sub_districts hold further levels.
 */
using System.Collections.Generic;


namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinAddressGetAreasByProvinceResponse
    {
        public int code { get; set; }

        public List<AreaDatum> data { get; set; }

        public string log_id { get; set; }

        public string msg { get; set; }

        public string sub_code { get; set; }

        public string sub_msg { get; set; }
    }

    public class AreaDatum
    {
        public long code { get; set; }

        public long father_code { get; set; }

        public string level { get; set; }

        public string name { get; set; }

        public List<Sub_Districts> sub_districts { get; set; }
    }

    /// <summary>
    /// Refers to itself through sub_districts, so the tree can go any number of levels deep. A walk
    /// over it has to stop when the list is null or empty.
    /// </summary>
    public class Sub_Districts
    {
        public long code { get; set; }

        public long father_code { get; set; }

        public string level { get; set; }

        public string name { get; set; }

        public List<Sub_Districts> sub_districts { get; set; }
    }
}
