/*
 * A bindable preview row that extends OperatorStatusModel, so it also carries Display and
 * Parameter. It adds a key, name, description, current and original prices, fee description, fee
 * price and fee status reason, a link, and a checked flag. Every setter stores the value and
 * raises a change notification named exactly after its property.
 */
namespace ZENRIREN.DoMain.Presentation.Model
{
    public class GuoGuoPreViewModel : OperatorStatusModel
    {
        private string _key;
        private string _name;
        private string _desc;
        private string _currentPrice;
        private string _oriPrice;
        private bool _isChecked;
        private string _url;

        /// <summary>
        /// Key is a plain string with no uniqueness check here, so two rows may share the same key.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                OnPropertyChanged("Key");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Desc
        {
            get { return _desc; }
            set
            {
                _desc = value;
                OnPropertyChanged("Desc");
            }
        }

        /// <summary>
        /// Prices are kept as strings and are shown exactly as given. Any comparison or arithmetic
        /// must parse them first, and a non-numeric value would fail at that point.
        /// </summary>
        public string CurrentPrice
        {
            get { return _currentPrice; }
            set
            {
                _currentPrice = value;
                OnPropertyChanged("CurrentPrice");
            }
        }

        public string OriPrice
        {
            get { return _oriPrice; }
            set
            {
                _oriPrice = value;
                OnPropertyChanged("OriPrice");
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                OnPropertyChanged("Url");
            }
        }
        /// <summary>
        /// The fee fields are declared next to their properties rather than at the top of the
        /// class. They behave the same way as the others and notify on every set.
        /// </summary>
        private string _feeDesc;
        public string FeeDesc
        {
            get { return _feeDesc; }
            set
            {
                _feeDesc = value;
                OnPropertyChanged("FeeDesc");
            }
        }
        private string _feePrice;
        public string FeePrice
        {
            get { return _feePrice; }
            set
            {
                _feePrice = value;
                OnPropertyChanged("FeePrice");
            }
        }
        private string _feeStatusReason;
        public string FeeStatusReason
        {
            get { return _feeStatusReason; }
            set
            {
                _feeStatusReason = value;
                OnPropertyChanged("FeeStatusReason");
            }
        }

    }
}
