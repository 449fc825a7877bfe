/*
 * Payment_Lists wraps an array of Payment_List entries, each one payment linked to a trade by tid,
 * with payer, amounts, currency, method, time window and status.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class Payment_Lists
    {
        public Payment_List[] payment_list { get; set; }
    }

    public class Payment_List
    {
        public string payment_id { get; set; }
        public string tid { get; set; }
        public string seller_bank { get; set; }
        /// <summary>
        /// seller_account, buyer_account and outer_no are typed object, so any JSON shape is kept
        /// untyped and callers must inspect it themselves.
        /// </summary>
        public object seller_account { get; set; }
        public string buyer_id { get; set; }
        public string buy_name { get; set; }
        public object buyer_account { get; set; }
        /// <summary>
        /// Amounts are strings; any arithmetic on them needs parsing first.
        /// </summary>
        public string pay_fee { get; set; }
        public string paycost { get; set; }
        public string currency { get; set; }
        public string currency_fee { get; set; }
        public string pay_type { get; set; }
        public string payment_code { get; set; }
        public string payment_name { get; set; }
        public string pay_time { get; set; }
        public string t_begin { get; set; }
        public string t_end { get; set; }
        public string status { get; set; }
        public string memo { get; set; }
        public object outer_no { get; set; }
    }
}
