/*
 * Holds one bindable node of a trade-state tree: a display name, a trade count, a system flag, a
 * position index and a TradeStateEnum value. Children of the same type sit in StateViews, so nodes
 * can nest. Every setter raises PropertyChanged unconditionally through BaseView.
 */
using ZENRIREN.DoMain.Presentation.Model;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation
{
    public class StateView : BaseView
    {
        private string _stateName;
        private int _tradeCount;
        private bool _isSystem;
        private int _index;
        private TradeStateEnum _tradeState;

        /// <summary>
        /// Children are StateView too, so the tree can nest to any depth. Replacing the collection
        /// raises StateViews, while item changes inside it are reported by ObservableCollection.
        /// </summary>
        private ObservableCollection<StateView> _stateViews;
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                OnPropertyChanged("Index");
            }
        }
        public bool IsSystem
        {
            get { return _isSystem; }
            set
            {
                _isSystem = value;
                OnPropertyChanged("IsSystem");
            }
        }
        public TradeStateEnum TradeState
        {
            get { return _tradeState; }
            set
            {
                _tradeState = value;
                OnPropertyChanged("TradeState");
            }
        }

        public ObservableCollection<StateView> StateViews
        {
            get { return _stateViews; }
            set
            {
                _stateViews = value;
                OnPropertyChanged("StateViews");
            }
        }
        public int TradeCount
        {
            get { return _tradeCount; }
            set
            {
                _tradeCount = value;
                OnPropertyChanged("TradeCount");
            }
        }
        /// <summary>
        /// Backs _stateName; bindings must use StatName, the same string raised here.
        /// </summary>
        public string StatName
        {
            get { return _stateName; }
            set
            {
                _stateName = value;
                OnPropertyChanged("StatName");
            }
        }
    }
}
