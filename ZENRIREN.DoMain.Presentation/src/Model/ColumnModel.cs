/*
 * A bindable column entry pairing a display caption with a field name and a checked flag. Each
 * setter raises a notification named exactly after its property.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class ColumnModel : BaseView
    {
        private string _display;
        private string _fieldName;
        private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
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

        public string FieldName
        {
            get { return _fieldName; }
            // FieldName is stored as given; nothing here checks it against real field names.
            set
            {
                _fieldName = value;
                OnPropertyChanged("FieldName");
            }
        }
    }
}
