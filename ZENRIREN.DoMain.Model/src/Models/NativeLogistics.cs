/*
 * Holds a shipping address with contact, phone numbers and a seller address id. All values are
 * strings, so area and town codes keep any leading zeros.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class NativeLogistics
    {
        public string address { get; set; }

        public string area { get; set; }

        public string areaCode { get; set; }

        public string city { get; set; }

        public string contactPerson { get; set; }

        public string mobile { get; set; }

        public string province { get; set; }

        public string zip { get; set; }

        public string townCode { get; set; }

        public string town { get; set; }

        public string telephone { get; set; }

        /// <summary>
        /// 卖家地址ID
        /// </summary>
        public string caid { get; set; }
    }
}
