/*
 * Receives the province list, where each DatumAddr pairs a province name with its numeric id.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinAddressGetProvinceResponse
    {
        public int code { get; set; }

        public List<DatumAddr> data { get; set; }

        public string log_id { get; set; }

        public string msg { get; set; }

        public string sub_code { get; set; }

        public string sub_msg { get; set; }
    }

    public class DatumAddr
    {
        public string province { get; set; }

        /// <summary>
        /// Declared as int, while the area request's ProvinceId is long; the implicit widening
        /// passes it across without loss.
        /// </summary>
        public int province_id { get; set; }
    }
}
