/*
 * Holds SMS data: a message request record, a phone list with content, and passport details with
 * contact, credentials and remaining volume.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class ShortMessage
    {
        public long shopex_id { get; set; }
        public string request_id { get; set; }
        public string mobile { get; set; }
        public long create { get; set; }
        public string goods_code { get; set; }
        public string product_code { get; set; }
    }

    public class SMSContentInfo
    {
        /// <summary>
        /// phones is a single string, and how several numbers are separated is not fixed here.
        /// </summary>
        public string phones { get; set; }
        public string content { get; set; }
    }

    public class SMSPassportInfo
    {
        /// <summary>
        /// Sets the eight contact strings to empty so they read as "" instead of null. PassportId
        /// and Password are not set here and start as null.
        /// </summary>
        public SMSPassportInfo()
        {
            Mobile = "";
            Phone = "";
            Email = "";
            State = "";
            City = "";
            Address = "";
            ZipCode = "";
            Owner = "";

        }
        /// <summary>
        /// This is nullable, so a record can have no key at all rather than 0.
        /// </summary>
        public int? KeyId { get; set; }

        public string Owner { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string State { get; set; }

        public string City { get; set; }
        public string Address { get; set; }

        public string ZipCode { get; set; }
        public string PassportId { get; set; }

        public string Password { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// 当月可用通讯量
        /// </summary>
        public long MonthResidual { get; set; }

        /// <summary>
        /// 总共可用通讯量
        /// </summary>
        public long AllResidual { get; set; }

    }
}
