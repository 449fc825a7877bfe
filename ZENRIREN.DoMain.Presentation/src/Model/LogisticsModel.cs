/*
 * Extends Logistics with a logo and a checked flag. It implements INotifyPropertyChanged itself.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.ComponentModel;


namespace ZENRIREN.DoMain.Presentation.Model
{
    public class LogisticsModel : Logistics,INotifyPropertyChanged
    {
        /// <summary>
        /// Logo is an auto-property and raises no notification, unlike IsCheck.
        /// </summary>
        public string Logo { get; set; }

        private bool _isCheck;

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                OnPropertyChanged("IsCheck");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propeytyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propeytyName));
        }
    }
}
