using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Holds only the three region levels: province, city and district.
    /// </summary>
    public class LabelModel
    {
        /// <summary>
        /// 省份
        /// </summary>
        public String State { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public String City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
       public String District { get; set; }

    }


}
