/*
 * Holds a bindable shop node with an id, a name and a collection of StateView children. Every
 * setter raises PropertyChanged through BaseView without comparing against the old value.
 */
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation
{
    public class ShopTreeView : BaseView
    {
        private int _shopId;
        private string _shopName;
        private ObservableCollection<StateView> _stateViews;
        public ObservableCollection<StateView> StateViews
        {
            get { return _stateViews; }
            set
            {
                _stateViews = value;
                OnPropertyChanged("StateViews");
            }
        }
        public string ShopName
        {
            get { return _shopName; }
            set
            {
                _shopName = value;
                OnPropertyChanged("ShopName");
            }
        }
        public int ShopId
        {
            get { return _shopId; }
            set
            {
                _shopId = value;
                OnPropertyChanged("ShopId");
            }
        }
        /// <summary>
        /// Returns ShopName, so a control that shows the object as text without a template displays
        /// the name. It returns null while ShopName is unset.
        /// </summary>
        public override string ToString()
        {
            return ShopName;
        }
    }
}
