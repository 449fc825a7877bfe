/*
 * Selectable, clonable rule record whose string fields all start as empty strings. Every property
 * setter except Id stores the value and then calls OnPropertyChanged with the property name. Clone
 * builds a separate Rules carrying the same Id and the eight notifying properties, so edits to the
 * copy do not touch the original.
 */
using System;
using ZENRIREN.DoMain.Infrastructure.SelectBase;

namespace ZENRIREN.DoMain.Model.Customers
{
    public class Rules : Selectable, ICloneable
    {
        private string _templateName;

        private bool _isCustomer;

        private string _noSendAdd;

        private string _areaName;

        private string _tmpData;

        private int _priority;

        private string _provinceName;

        private string _cityName;

        /// <summary>
        /// Starting every string at empty means the getters return empty rather than null until a
        /// caller explicitly assigns null.
        /// </summary>
        public Rules()
        {
            TemplateName = "";
            NoSendAdd = "";
            AreaName =  "";
            TmpData = "";
            ProvinceName = "";
            CityName = "";
        }

        /// <summary>
        /// Id has no backing field and raises no change notification, unlike the other properties.
        /// </summary>
        public long Id { get; set; }

        public string TemplateName
        {
            get { return _templateName; }
            set
            {
                _templateName = value;
                // Notification fires on every assignment, even when the new value equals the old
                // one.
                OnPropertyChanged("TemplateName");
            }
        }

        public bool IsCustomer
        {
            get { return _isCustomer; }
            set
            {
                _isCustomer = value;
                OnPropertyChanged("IsCustomer");
            }
        }

        public string NoSendAdd
        {
            get { return _noSendAdd; }
            set
            {
                _noSendAdd = value;
                OnPropertyChanged("NoSendAdd");
            }
        }

        public string AreaName
        {
            get { return _areaName; }
            set
            {
                _areaName = value;
                OnPropertyChanged("AreaName");
            }
        }

        public string TmpData
        {
            get { return _tmpData; }
            set
            {
                _tmpData = value;
                OnPropertyChanged("TmpData");
            }
        }

        public int Priority
        {
            get { return _priority; }
            set
            {
                _priority = value;
                OnPropertyChanged("Priority");
            }
        }

        public string ProvinceName
        {
            get { return _provinceName; }
            set
            {
                _provinceName = value;
                OnPropertyChanged("ProvinceName");
            }
        }

        public string CityName
        {
            get { return _cityName; }
            set
            {
                _cityName = value;
                OnPropertyChanged("CityName");
            }
        }

        #region Implementation of ICloneable

        public object Clone()
        {
            // The object initializer runs each setter on the new instance, so the copy raises its
            // own change notifications as it is filled; state held by the Selectable base is not
            // copied and comes from the base constructor instead.
            return new Rules
            {
               Id=Id,
               ProvinceName = ProvinceName,
               CityName=CityName,
               AreaName = AreaName,
               TemplateName = TemplateName,
               Priority =Priority,
               NoSendAdd = NoSendAdd,
               TmpData = TmpData,
               IsCustomer = IsCustomer
            };
        }
        #endregion
    }
}
