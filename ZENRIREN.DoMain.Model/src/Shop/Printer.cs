/*
 * Models one printer placed on a print template, holding its position, its name, an offline flag
 * and a flag marking it as newly added. Each setter stores its value and then raises
 * PropertyChanged with the property's name, so bound views refresh; printers compare equal by name
 * alone.
 */
using System;
using ZENRIREN.DoMain.Model.Enum;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class Printer : INotifyPropertyChanged, IEquatable<Printer>
    {
        private double _left;
        private double _top;
        private string _printerName;
        private bool _isOffline;

        /// <summary>
        /// Id and TemplateId are plain auto-properties and raise no change notification, unlike the
        /// other properties of this class.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 所属模版Id
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// 位置顶部
        /// </summary>
        public double Top
        {
            get { return _top; }
            set
            {
                _top = value;
                OnPropertyChanged("Top");
            }
        }

        private bool _isNew;
        /// <summary>
        /// 是否是新添加的
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                _isNew = value;
                OnPropertyChanged("IsNew");
            }
        }
        /// <summary>
        /// 位置之左则
        /// </summary>
        public double Left
        {
            get { return _left; }
            set
            {
                _left = value;
                OnPropertyChanged("Left");
            }
        }

        public bool IsOffline
        {
            get { return _isOffline; }
            set
            {
                _isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName
        {
            get { return _printerName; }
            set
            {
                _printerName = value;
                OnPropertyChanged("PrinterName");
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
            // With no subscribers the assignment is silent; otherwise every set raises the event
            // even when the value is unchanged, and the name string passed in must match the
            // property name exactly.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
            }
        }

        public bool Equals(Printer other)
        {
            // Uses ordinal, case-sensitive comparison, so two printers whose names are both null
            // count as equal; Id, TemplateId, position and flags are ignored.
            return other != null && string.Equals(PrinterName, other.PrinterName);
        }
    }
}
