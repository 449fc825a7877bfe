/*
 * Holds one revocation entry for a printed trade: template name, revoke time, trade number,
 * receiver address, logistics bill number, carrier name and carrier code. Each property except Id
 * stores its value in a private field and then calls OnPropertyChanged with its own name, so bound
 * views see every change.
 */
using System;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 撤销记录
    /// </summary>
    public class RevokeRecord : BaseModel
    {
        /// <summary>
        /// A plain auto-property, so setting Id raises no change notification, unlike every other
        /// property here.
        /// </summary>
        public long Id { get; set; }
        private string _templateName;
        /// <summary>
        /// 打印模板名称
        /// </summary>
        public string TemplateName
        {
            get { return _templateName; }
            set
            {
                _templateName = value;
                OnPropertyChanged("TemplateName");
            }
        }

        /// <summary>
        /// Until it is set, the revoke time holds DateTime's default value.
        /// </summary>
        private DateTime _revokeTime;

        /// <summary>
        /// 撤销时间
        /// </summary>
        public DateTime RevokeTime
        {
            get { return _revokeTime; }
            // The notification fires on every set, even when the new value equals the old one.
            set { _revokeTime = value; OnPropertyChanged("RevokeTime"); }
        }

        private string _tradeNo;

        /// <summary>
        /// 交易单号
        /// </summary>
        public string TradeNo
        {
            get { return _tradeNo; }
            set { _tradeNo = value; OnPropertyChanged("TradeNo"); }
        }

        private string _receiverAddress;
        /// <summary>
        /// 收货地址
        /// </summary>
        public string ReceiverAddress
        {
            get { return _receiverAddress; }
            set { _receiverAddress = value; OnPropertyChanged("ReceiverAddress"); }
        }
        private string _dlyBillNo;

        /// <summary>
        /// 物流单号
        /// </summary>
        public string DlyBillNo
        {
            get { return _dlyBillNo; }
            set { _dlyBillNo = value; OnPropertyChanged("DlyBillNo"); }
        }
        
        private string _corp;
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string Corp
        {
            get { return _corp; }
            set { _corp = value; OnPropertyChanged("Corp"); }
        }

        private string _cpCpde;     
        /// <summary>
        /// 物流公司代码
        /// </summary>
        public string CpCode
        {
            get { return _cpCpde; }
            // Notification depends only on the name string passed to OnPropertyChanged, which must
            // stay CpCode; the backing field's own name plays no part.
            set { _cpCpde = value; OnPropertyChanged("CpCode"); }
        }

    }
}
