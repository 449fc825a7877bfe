/*
 * A small menu hierarchy. MenuModel carries only a glyph. ShopMenuModel adds shop type, id and
 * name and notifies for type and name. GroupModel holds child shop menus, while EditorModel and
 * LabelModel each add one untyped value.
 */
using ZENRIREN.DoMain.Model.Enum;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class MenuModel
    {
        public string Glyph { get; set; }
    }

    public class ShopMenuModel : MenuModel, INotifyPropertyChanged
    {
        private ShopType _shopType;
        private string _shopName;

        public ShopType ShopType
        {
            get { return _shopType; }
            set
            {
                _shopType = value;
                OnPropertyChanged("ShopType");
            }
        }

        /// <summary>
        /// ShopId raises no notification, so changing it after binding leaves views showing the old
        /// value.
        /// </summary>
        public int ShopId { get; set; }

        public string ShopName
        {
            get { return _shopName; }
            set
            {
                _shopName = value;
                OnPropertyChanged("ShopName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prpeytyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
        }
    }

    public class GroupModel : ShopMenuModel
    {
        /// <summary>
        /// This child list raises no notifications, whether it is changed in place or replaced.
        /// </summary>
        public List<ShopMenuModel> ShopMenuModels { get; set; }
    }

    public class EditorModel : ShopMenuModel
    {
        public object EditValue { get; set; }
    }

    public class LabelModel : ShopMenuModel
    {
        public object Content { get; set; }
    }
}
