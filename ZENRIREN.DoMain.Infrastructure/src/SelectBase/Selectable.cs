using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Infrastructure.SelectBase
{
    /// <summary>
    /// A row that can be selected in a list; IsSelected raises PropertyChanged.
    /// </summary>
    public abstract class Selectable : BaseModel
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
