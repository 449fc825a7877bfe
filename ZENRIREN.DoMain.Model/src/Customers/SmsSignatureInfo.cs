/*
 * Bindable SMS signature record built on DevExpress BindableBase. Each setter compares the
 * incoming value with its backing field and only stores it and raises PropertyChanged when they
 * differ, so repeated assignments of an equal value stay silent.
 */
using System;
using DevExpress.Mvvm;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 签名
    /// </summary>
    [Serializable]
    public class SmsSignatureInfo : BindableBase
    {
        private int _signatureid;
        /// <summary>
        /// Content and ExtendNo start as empty strings, and Review starts true rather than the bool
        /// default of false.
        /// </summary>
        private string _content = "";
        private bool _review = true;
        private string _extendno = "";

        /// <summary>
        /// 签名ID
        /// </summary>
        public int SignatureId
        {
            get { return _signatureid; }
            set
            {
                if (_signatureid != value)
                {
                    _signatureid = value;
                    RaisePropertyChanged("SignatureId");
                }
            }
        }

        /// <summary>
        /// 签名内容
        /// </summary>
        public string Content
        {
            get { return _content; }
            set
            {
                // String != compares by value, so assigning an equal but distinct string instance
                // does not raise a notification.
                if (_content != value)
                {
                    _content = value;
                    RaisePropertyChanged("Content");
                }
            }
        }

        public bool Review
        {
            get { return _review; }
            set
            {
                if (_review != value)
                {
                    _review = value;
                    RaisePropertyChanged("Review");
                }
            }
        }

        /// <summary>
        /// 扩展编号
        /// </summary>
        public string ExtendNo
        {
            get { return _extendno; }
            set
            {
                if (_extendno != value)
                {
                    _extendno = value;
                    RaisePropertyChanged("ExtendNo");
                }
            }
        }


        #region 方法重写

        /// <summary>
        /// 方法重写
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Falls back to empty when Content has been set to null, so the display text is never
            // null.
            return Content ?? "";
        }

        #endregion
    }
}
