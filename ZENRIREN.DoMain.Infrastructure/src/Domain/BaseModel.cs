using System.ComponentModel;

namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// Base of the bindable models: subclasses raise PropertyChanged from their setters through
    /// OnPropertyChanged.
    /// </summary>
    public abstract class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
