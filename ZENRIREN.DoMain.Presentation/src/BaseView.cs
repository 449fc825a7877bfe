/*
 * Provides the shared base for bindable view items, reporting IsError, Message and Title changes
 * to WPF bindings through INotifyPropertyChanged. Every setter stores the value and then raises
 * PropertyChanged with the property's name. It does not compare against the old value, so
 * assigning the same value still notifies.
 */
using System.ComponentModel;

namespace ZENRIREN.DoMain.Presentation
{
    public abstract class BaseView : INotifyPropertyChanged
    {
        private bool _isError;
        public bool IsError
        {
            get { return _isError; }
            set
            {
                _isError = value;
                this.OnPropertyChanged("IsError");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Derived setters pass the
        /// property name as a literal string, so a string that differs from the property name
        /// leaves bindings to that property stale.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
