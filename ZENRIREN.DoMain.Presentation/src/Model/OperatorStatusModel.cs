/*
 * Extends BaseStatusModel with an untyped parameter and a display text, both notifying on set.
 * SearchOperatorStatusModel adds a notifying IsAbnormal flag on top.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using System;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class OperatorStatusModel : BaseStatusModel
    {
        private string _display;
        private Object _parameter;

        /// <summary>
        /// Typed as object, so any payload fits and consumers must cast it back to its real type.
        /// </summary>
        public Object Parameter
        {
            get { return _parameter; }
            set
            {
                _parameter = value;
                OnPropertyChanged("Parameter");
            }
        }

        public string Display
        {
            get { return _display; }
            set
            {
                _display = value;
                this.OnPropertyChanged("Display");
            }
        }
    }

    /// <summary>
    /// 可搜索的操作VM
    /// </summary>
    public class SearchOperatorStatusModel : OperatorStatusModel
    {
        private bool _isAbnormal;

        public bool IsAbnormal
        {
            get { return _isAbnormal; }
            set
            {
                _isAbnormal = value;
                this.OnPropertyChanged("IsAbnormal");
            }
        }
    }
}
