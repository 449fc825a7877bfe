/*
 * Holds two serializable records for sent SMS messages. SMSentInfo describes one message
 * (recipient, mobile number, content, template id, time, shop fields and a group id) and can be
 * selected and shallow-copied. SMSentPackageInfo ties a send id to a shop id and a long package
 * number. Neither class validates its values or raises change notifications from its setters.
 */
using System;
using ZENRIREN.DoMain.Infrastructure.SelectBase;

namespace ZENRIREN.DoMain.Model.Customers
{
    [Serializable]
    public class SMSentInfo : Selectable,ICloneable
    {
        private int _sendid;
        private int _type;
        private string _recname;
        private string _recmobile;
        private string _content;
        private int _smstemplateid;
     
        public SMSentInfo() {
        
            // GroupLogId starts at -1 instead of the default 0; every other field keeps its type
            // default.
            GroupLogId = -1;
        }

        /// <summary>
        /// 发送ID
        /// </summary>
        public int SendId
        {
            get { return _sendid; }
            set { _sendid = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 接收人
        /// </summary>
        public string RecName
        {
            get { return _recname; }
            set { _recname = value; }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public string RecMobile
        {
            get { return _recmobile; }
            set { _recmobile = value; }
        }

        /// <summary>
        /// 发送内容
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// 发送模板
        /// </summary>
        public int SMSTemplateId
        {
            get { return _smstemplateid; }
            set { _smstemplateid = value; }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public string ShopType { get; set; }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public string ShopIdent { get; set; }

        public string ShopTypeText
        {
            // Returns ShopType unchanged; it is read-only and has no backing field of its own.
            get { return ShopType; }
        }

        /// <summary>
        /// 群发Id
        /// </summary>
        public long GroupLogId { get; set; }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy of every field, including those declared in
            // Selectable. Strings and value types make the copy independent in practice, but any
            // reference-type field in the base class would be shared between original and copy.
            return MemberwiseClone();
        }

        #endregion
    }

    [Serializable]
    public class SMSentPackageInfo
    {
        private int _sendid;
        private int _shopid;
        private long _packageid;

        /// <summary>
        /// 发送ID
        /// </summary>
        public int SendId
        {
            get { return _sendid; }
            set { _sendid = value; }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopID
        {
            get { return _shopid; }
            set { _shopid = value; }
        }

        /// <summary>
        /// 物流单号
        /// </summary>
        public long PackageId {
            get { return _packageid; }
            set { _packageid = value; }
        }
    }
}
