/*
 * Holds a named bindable node whose children are StateView items. Each setter raises
 * PropertyChanged through BaseView.
 */
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation
{
    public class SimpleTreeView : BaseView
    {
        private string _stateName;
        private ObservableCollection<StateView> _stateViews;
        public ObservableCollection<StateView> StateViews
        {
            get { return _stateViews; }
            set
            {
                _stateViews = value;
                OnPropertyChanged("StateViews");
            }
        }
        public string StateName
        {
            get { return _stateName; }
            set
            {
                _stateName = value;
                OnPropertyChanged("StateName");
            }
        }
        /// <summary>
        /// Gives StateName as the text form of the node, so lists show the name; the result is null
        /// until StateName is set.
        /// </summary>
        public override string ToString()
        {
            return StateName;
        }
    }
}
