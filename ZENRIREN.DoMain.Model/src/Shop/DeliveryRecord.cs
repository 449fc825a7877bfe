/*
 * Holds one shipment record for a trade: the trade number, a delivery description, the logistics
 * provider code and waybill number, the delivery type, the ship time and a remark. Every property
 * except Id stores its value in a private field and then calls OnPropertyChanged with its own
 * name, so Id changes are not reported.
 */
using System;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 配送发货记录
    /// </summary>
    public class DeliveryRecord : BaseModel
    {
        /// <summary>
        /// 配送记录Id（自增长）
        /// </summary>
        public long Id { get; set; }

        
        /// <summary>
        /// The string passed to OnPropertyChanged in each setter must match the property name
        /// exactly; if a property is renamed without updating its string, its notification no
        /// longer names it.
        /// </summary>
        private string _tradeNo;
        /// <summary>
        /// 交易订单号 
        /// </summary>
        public string TradeNo{get { return _tradeNo; }set{ _tradeNo = value; OnPropertyChanged("TradeNo"); }}
        
        private string _deliveryDesc;
        /// <summary>
        /// 配送描述 
        /// </summary>
        public string DeliveryDesc { get { return _deliveryDesc; } set { _deliveryDesc = value; OnPropertyChanged("DeliveryDesc"); } }
        private string _deliveryLogistics;
        /// <summary>
        /// 配送物流商代码 
        /// </summary>
        public string DeliveryLogistics { get { return _deliveryLogistics; } set { _deliveryLogistics = value; OnPropertyChanged("DeliveryLogistics"); } }
        private string _dlyBillNo;
        /// <summary>
        /// 配送物流单号 
        /// </summary>
        public string DlyBillNo { get { return _dlyBillNo; } set { _dlyBillNo = value; OnPropertyChanged("DlyBillNo"); } }
        private DeliveryType _deliveryType;
        /// <summary>
        /// 配送物流类型 
        /// </summary>
        public DeliveryType DeliveryType { get { return _deliveryType; } set { _deliveryType = value; OnPropertyChanged("DeliveryType"); } }
        /// <summary>
        /// _dateTime backs DeliveryTime, and the notification uses "DeliveryTime", not the field
        /// name.
        /// </summary>
        private DateTime _dateTime;
        /// <summary>
        /// 配送发货时间 
        /// </summary>
        public DateTime DeliveryTime { get { return _dateTime; } set { _dateTime = value; OnPropertyChanged("DeliveryTime"); } }
        /// <summary>
        /// The value is set before the notification, so a listener reading Momo sees the new value.
        /// </summary>
        private string _momo;
        /// <summary>
        /// 备注 
        /// </summary>
        public string Momo { get { return _momo; } set { _momo = value; OnPropertyChanged("Momo"); } }
    }
}
