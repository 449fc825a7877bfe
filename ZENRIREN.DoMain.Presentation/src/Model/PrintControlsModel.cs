/*
 * Groups print controls under a header for binding. It implements INotifyPropertyChanged directly,
 * and both setters raise notifications named after their properties.
 */
using ZENRIREN.DoMain.Contract;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class PrintControlsModel : INotifyPropertyChanged
    {
        private string _header;

        private ObservableCollection<IPrintControl> _printControls;

        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                OnPropertyChanged("Header");
            }
        }

        public ObservableCollection<IPrintControl> PrintControls
        {
            get { return _printControls; }
            set
            {
                _printControls = value;
                OnPropertyChanged("PrintControls");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; with none attached, setting a
        /// property just stores the value.
        /// </summary>
        public void OnPropertyChanged(string prpeytyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
        }
    }
}
