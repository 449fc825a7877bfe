/*
 * A printer entry with a caption and an offline flag. It implements INotifyPropertyChanged
 * directly and notifies on each set.
 */
using System.ComponentModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class PrinterModel : INotifyPropertyChanged
    {
        private string _caption;
        private bool _isOffline;

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                OnPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// IsOffline is stored as set; nothing here queries the printer, so it changes only when
        /// assigned.
        /// </summary>
        public bool IsOffline
        {
            get { return _isOffline; }
            set
            {
                _isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prpeytyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
        }
    }
}
