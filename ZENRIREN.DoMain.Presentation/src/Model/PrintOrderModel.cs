/*
 * A bindable entry pairing a display name with a property name and a checked flag, each notifying
 * on set.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class PrintOrderModel : BaseView
    {
        private string _displayName;
        private string _propertyName;
        private bool _isCheck;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set
            {
                _propertyName = value;
                OnPropertyChanged("PropertyName");
            }
        }

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                OnPropertyChanged("IsCheck");
            }
        }

        /// <summary>
        /// Lets controls that render items through ToString show DisplayName. It returns null while
        /// DisplayName is unset.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
