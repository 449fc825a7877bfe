/*
 * Holds chosen express-service options as flat properties: upper-case string fields carry option
 * values under service codes, and the CN-prefixed Checked bools mark individual options.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class ExpressService
    {

        public string TIMEDDELIVERY { get; set; }

        public string PAYMENT_TYPE { get; set; }

        public string SVC_COD { get; set; }

        public string DELIVERY_HEAVY { get; set; }

        public string SVC_PRIOR_DELIVERY { get; set; }

        public string DELIVERYTYPE { get; set; }

        public string SVC_VIP { get; set; }

        public string SVC_INSURE { get; set; }

        public string SVC_RECEIVER_PAY { get; set; }

        public string SVC_BESTQJT_DELIVERY_RECEIPT { get; set; }

        public string SVC_FRESH { get; set; }

        public string SVC_BESTQJT_DELIVERY_TYPE { get; set; }

        /// <summary>
        /// The bool flags default to false, so an unset flag and a cleared option look the same.
        /// </summary>
        public bool CNCodChecked { get; set; }

        public bool CNIN03Checked { get; set; }

        public bool CNIN59Checked { get; set; }

        public bool CNIN121Checked { get; set; }

        public bool CNINSUREChecked { get; set; }

        public bool CNIN41Checked { get; set; }

    }
}
