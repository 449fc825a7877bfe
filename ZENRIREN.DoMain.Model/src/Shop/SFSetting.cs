/*
 * Holds the courier waybill settings for one template: customer code, check code and CustId, each
 * raising PropertyChanged when set so bound views update. Template.SFSetting produces instances of
 * this class by deserializing JSON read from the app-config service, so these property names are
 * the JSON member names.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;

using ZENRIREN.Utility;
using System.ComponentModel;
using ZENRIREN.DoMain.Infrastructure.Response;
using StructureMap;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 顺丰模板基本设置
    /// </summary>
    public class SFSetting : INotifyPropertyChanged
    {
        private string _customerCode;
        /// <summary>
        /// 顺丰电子面单的月结卡号
        /// </summary>
        public string CustomerCode
        {
            get { return _customerCode; }
            set
            {
                _customerCode = value;
                OnPropertyChanged("CustomerCode");
            }
        }

        private string _checkCode;
        /// <summary>
        /// 顺丰电子面单API的校验码
        /// </summary>
        public string CheckCode
        {
            get { return _checkCode; }
            set
            {
                _checkCode = value;
                OnPropertyChanged("CheckCode");
            }
        }
        /// <summary>
        /// Follows the same store-then-notify pattern as the two properties above, passing the
        /// literal name "CustId", which must stay in step with the property name.
        /// </summary>
        private string _custId;
        public string CustId
        {
            get { return _custId; }
            set
            {
                _custId = value;
                OnPropertyChanged("CustId");
            }
        }

        /// <summary>
        /// 实现属性值改变的接口
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 引发属性值改变的消息
        /// </summary>
        /// <param name="prpeytyName">属性名称</param>
        public void OnPropertyChanged(string prpeytyName)
        {
            // With no subscribers the assignment is silent; otherwise the event fires on every
            // set, even when the value is unchanged.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
            }
        }
    }
}
