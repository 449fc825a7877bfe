/*
 * Seller-targeted message record: MsgJson keeps the message body as raw JSON text beside
 * StartTime, ExpireTime and an IsEnable flag.
 */
using System;

namespace ZENRIREN.DoMain.Model.Models
{
    public class NoticeSeller
    {
        public long MsgId { get; set; }

        public int SellerType { get; set; }

        public string SellerNick { get; set; }

        public string MsgJson { get; set; }

        public DateTime InsertTime { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime ExpireTime { get; set; }

        public bool IsEnable { get; set; }

        public int UserId { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string Link { get; set; }
    }
}
