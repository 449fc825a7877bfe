/*
 * Holds one bindable node of a goods-state tree: a display name, a count, a system flag, a
 * position index and a GoodsStateEnum value. Child nodes of the same type sit in StateViews, so
 * nodes can nest. Every setter raises PropertyChanged through BaseView unconditionally.
 */
using ZENRIREN.DoMain.Presentation.Model;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation
{
    public class GoodStateView : BaseView
    {
        private string _stateName;
        private int _goodsCount;
        private bool _isSystem;
        private int _index;
        private GoodsStateEnum _goodsState;

        /// <summary>
        /// Because the children are GoodStateView too, the tree can nest to any depth. Replacing
        /// the collection raises StateViews, while adds and removes inside it are reported by
        /// ObservableCollection itself.
        /// </summary>
        private ObservableCollection<GoodStateView> _stateViews;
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
        public GoodsStateEnum GoodsState
        {
            get { return _goodsState; }
            set
            {
                _goodsState = value;
                OnPropertyChanged("GoodsState");
            }
        }

        public ObservableCollection<GoodStateView> StateViews
        {
            get { return _stateViews; }
            set
            {
                _stateViews = value;
                OnPropertyChanged("StateViews");
            }
        }
        public int GoodsCount
        {
            get { return _goodsCount; }
            set
            {
                _goodsCount = value;
                OnPropertyChanged("GoodsCount");
            }
        }
        /// <summary>
        /// Backs _stateName; bindings must use the name StatName, which is also the string raised
        /// here.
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
