/*
 * Plain record of a member code, parent and own EbusinessID values, an app key and a creation
 * time.
 */
using System;

namespace ZENRIREN.DoMain.Model.Models
{
    public class KuaiDiNiaoMemberInfo
    {
        public string MemberCode { get; set; }

        public string ParentEBusinessID { get; set; }

        public DateTime CreateTime { get; set; }

        public string AppKey { get; set; }

        public string EbusinessID { get; set; }
    }
}
