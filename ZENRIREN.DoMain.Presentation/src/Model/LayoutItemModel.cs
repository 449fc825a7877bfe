/*
 * A layout item with a glyph and a caption. It implements INotifyPropertyChanged directly instead
 * of inheriting BaseView.
 */
using System.ComponentModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class LayoutItemModel : INotifyPropertyChanged
    {
        private string _glyph;
        private string _caption;

        public string Glyph
        {
            get { return _glyph; }
            set
            {
                _glyph = value;
                OnPropertyChanged("Glyph");
            }
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                OnPropertyChanged("Caption");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when handlers are attached; with none attached, a setter
        /// just stores the value.
        /// </summary>
        public void OnPropertyChanged(string prpeytyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
        }
    }
}
