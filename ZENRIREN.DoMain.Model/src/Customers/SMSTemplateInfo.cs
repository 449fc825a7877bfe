/*
 * Serializable SMS template record holding an id, caption, integer type, content and default flag.
 * Each value sits in a private backing field behind a plain property, with no validation or change
 * notification.
 */
using System;

namespace ZENRIREN.DoMain.Model.Customers
{
    [Serializable]
    public class SMSTemplateInfo
    {
        /// <summary>
        /// No initializers, so a new template starts with zero id and type, null caption and
        /// content, and IsDefault false.
        /// </summary>
        private int _smstemplateid;
        private string _caption;
        private int _type;
        private string _content;
        private bool _isdefault;

        public int SMSTemplateId
        {
            get { return _smstemplateid; }
            set { _smstemplateid = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// 模板类型
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// 是否为默认模板
        /// </summary>
        public bool IsDefault
        {
            get { return _isdefault; }
            set { _isdefault = value; }
        }

        #region 方法重写

        /// <summary>
        /// 方法重写
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the caption as is, which is null for a template whose caption was never set.
            return Caption;
        }

        #endregion
    }


}
