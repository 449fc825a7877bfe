/*
 * Records one print job as a bindable row. It ties a template, copy count, printer and time to the
 * original order number, the interface number, the receiver's address, and the waybill number with
 * its carrier and carrier code. Every property except Id raises OnPropertyChanged with its own
 * name when set, so a grid bound to a list of records updates single cells when a record is
 * edited. The setters store whatever they are given; none of them checks its value.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.SelectBase;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Utility;
using System;
using System.Security.Policy;
using System.Windows.Threading;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class PrintRecord : BaseModel
    {
        private string _message;

        /// <summary>
        /// Raises a change notification like the other fields, so a message assigned after the row
        /// is bound still appears in the view.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Id is a plain auto-property with no notification, so changing it after binding is not
        /// shown.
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
        /// Count accepts any int; nothing here rules out zero or negative copy counts.
        /// </summary>
        private int _count;
        /// <summary>
        /// 打印份数
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                _count = value;
                OnPropertyChanged("Count");
            }
        }

        private bool _isRevoke;

        /// <summary>
        /// Set through its setter, so a bound view reflects a change in revoke state at once.
        /// </summary>
        public bool IsRevoke
        {
            get { return _isRevoke; }
            set
            {
                _isRevoke = value;
                OnPropertyChanged("IsRevoke");
            }
        }

        private int _shopId;

        public int ShopId
        {
            get { return _shopId; }
            set
            {
                _shopId = value;
                OnPropertyChanged("ShopId");
            }
        }


        private string _printer;
        /// <summary>
        /// 打印人
        /// </summary>
        public string Printer
        {
            get { return _printer; }
            set
            {
                _printer = value;
                OnPropertyChanged("Printer");
            }
        }

        /// <summary>
        /// If never set, PrintTime stays at DateTime.MinValue, the default for the struct.
        /// </summary>
        private DateTime _printTime;
        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime PrintTime
        {
            get { return _printTime; }
            set
            {
                _printTime = value;
                OnPropertyChanged("PrintTime");
            }
        }


        private string _tradeNo;
        /// <summary>
        /// 原订单号
        /// </summary>
        public string TradeNo
        {
            get { return _tradeNo; }
            set
            {
                _tradeNo = value;
                OnPropertyChanged("TradeNo");
            }
        }

        private string _printNo;
        /// <summary>
        /// 接口交互单号
        /// </summary>
        public string PrintNo
        {
            get { return _printNo; }
            set
            {
                _printNo = value;
                OnPropertyChanged("PrintNo");
            }
        }

        /// <summary>
        /// PrintType takes any string; this class enforces no fixed set of values.
        /// </summary>
        private string _printType;
        /// <summary>
        /// 打印类型 
        /// </summary>
        public string PrintType
        {
            get { return _printType; }
            set
            {
                _printType = value;
                OnPropertyChanged("PrintType");
            }
        }


        private string _receiverAddress;

        /// <summary>
        /// 收货人地址
        /// </summary>
        public string ReceiverAddress
        {
            get { return _receiverAddress; }
            set
            {
                _receiverAddress = value;
                OnPropertyChanged("ReceiverAddress");
            }
        }


        private string _dlyBillNo;
        /// <summary>
        /// 快递单号（电子面单）
        /// </summary>
        public string DlyBillNo
        {
            get { return _dlyBillNo; }
            set
            {
                _dlyBillNo = value;
                OnPropertyChanged("DlyBillNo");
            }
        }

        private string _corp;
        /// <summary>
        /// 快递公司
        /// </summary>
        public string Corp
        {
            get { return _corp; }
            set
            {
                _corp = value;
                OnPropertyChanged("Corp");
            }
        }

        /// <summary>
        /// Backs CpCode. The notification uses the property name "CpCode", not the field name,
        /// because bindings listen for the property name.
        /// </summary>
        private string _cpCpde;

        public string CpCode
        {
            get { return _cpCpde; }
            set
            {
                _cpCpde = value;
                OnPropertyChanged("CpCode");
            }
        }
    }
}
