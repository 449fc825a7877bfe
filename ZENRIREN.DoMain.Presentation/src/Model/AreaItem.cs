/*
 * A bindable list item holding a display label, a checked flag and an AreaType value. Each setter
 * stores the value and then raises a change notification through BaseView.OnPropertyChanged, so
 * that any bound view refreshes.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class AreaItem : BaseView
    {
        private string _display;
        private bool _isChecked;
        private AreaType _areaType;

        public bool IsChecked
        {
            get { return _isChecked; }
            // Notifies on every assignment, even when the new value equals the old one.
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public string Display
        {
            get { return _display; }
            set
            {
                _display = value;
                OnPropertyChanged("Display");
            }
        }

        public AreaType AreaType
        {
            get { return _areaType; }
            set
            {
                _areaType = value;
                OnPropertyChanged("AreaType");
            }
        }
    }
}
