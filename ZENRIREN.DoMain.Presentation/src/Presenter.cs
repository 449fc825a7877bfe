/*
 * Supplies the base classes for the program's screen presenters and the ICommand types they
 * expose. Presenter<T> and Presenter share the same plumbing: they raise Notice, SaveChange and
 * Complate through On helpers that wrap arguments in StateEventArgs or ValueEventArgs, and both
 * implement INotifyPropertyChanged and ISelectAllItems. Each constructor wires CloseCommand to
 * Close, so every subclass can close the Window passed as the command parameter. PPCommand runs a
 * parameterless Action and PPCommand<T> casts its parameter to T. Both link CanExecuteChanged to
 * CommandManager only when a predicate is given.
 */
using System;
using System.ComponentModel;
using System.Windows;
using ZENRIREN.DoMain.Presentation.Model;
using ZENRIREN.DoMain.Infrastructure.SelectBase;
using System.Windows.Input;

namespace ZENRIREN.DoMain.Presentation
{
    /// <summary>
    /// Carries a saved value; OnSaveChange stores it as object, so handlers cast NewValue back to
    /// the type they expect.
    /// </summary>
    public class ValueEventArgs : EventArgs
    {
        public object NewValue { get; set; }
    }
    /// <summary>
    /// Payload for Notice and Complate. The one-argument constructor sets StateEnum, while the
    /// parameterless form is used with Parameter set and StateEnum left at its default value.
    /// </summary>
    public class StateEventArgs : EventArgs
    {
        public StateEventArgs() { }
        public StateEventArgs(StateEnum stateEnum)
        {
            StateEnum = stateEnum;
        }
        public object Parameter { get; set; }
        public StateEnum StateEnum { get; set; }
    }
    public abstract class Presenter<T> : INotifyPropertyChanged,ISelectAllItems
    {
        private bool _selectAllItems;

        public event EventHandler<StateEventArgs> Notice;
        public event EventHandler<ValueEventArgs> SaveChange;
        public event EventHandler<StateEventArgs> Complate;
        /// <summary>
        /// Defaults to StateEnum.完成; with no subscriber the call does nothing, which also holds for
        /// every other On helper here.
        /// </summary>
        public virtual void OnComplate(StateEnum stateEnum = StateEnum.完成)
        {
            if (Complate != null) { this.Complate(this, new StateEventArgs(stateEnum)); }
        }
        public virtual void OnSaveChange(T value)
        {
            if (SaveChange != null)
            {
                this.SaveChange(this, new ValueEventArgs { NewValue = value });
            }
        }
        public virtual void OnNotice(StateEnum stateEnum = StateEnum.刷新状态)
        {
            if (Notice != null)
            {
                this.Notice(this, new StateEventArgs(stateEnum));
            }
        }
        /// <summary>
        /// Overload for sending an arbitrary payload. StateEnum stays at its default, so handlers
        /// must read Parameter to tell this call apart from the StateEnum overload.
        /// </summary>
        public virtual void OnNotice(Object parameter)
        {
            if (Notice != null)
            {
                this.Notice(this, new StateEventArgs { Parameter = parameter });
            }
        }

        /// <summary>
        /// SaveCommand and DeleteCommand are not assigned here, so they remain null until a
        /// subclass sets them.
        /// </summary>
        public PPCommand<Window> SaveCommand { get; set; }
        public PPCommand<Window> CloseCommand { get; set; }
        public PPCommand<T> DeleteCommand { get; set; }
        public virtual void Init()
        {
        }
        /// <summary>
        /// Assigning CloseCommand in the base constructor gives every subclass a working close
        /// command before its own constructor body runs.
        /// </summary>
        protected Presenter()
        {
            CloseCommand = new PPCommand<Window>(Close);
        }
        /// <summary>
        /// Expects the command parameter to be the Window itself, for example bound as the
        /// element's own window. Subclasses can override it to do work before closing.
        /// </summary>
        public virtual void Close(Window window)
        {
            window.Close();
        }
        #region ISelectAllItems 成员

        public bool IsSelectAllItems
        {
            get { return _selectAllItems; }
            set
            {
                // Returning on an equal value stops a repeated set from raising the change again
                // or re-running SelectAllItemsAction. The change is announced before the action
                // runs.
                if (_selectAllItems == value) return;
                _selectAllItems = value;
                OnPropertyChanged("IsSelectAllItems");
                if (SelectAllItemsAction != null)
                {
                    SelectAllItemsAction(value);
                }
            }
        }
        /// <summary>
        /// Optional callback that receives the new select-all state. For example, going from false
        /// to true raises PropertyChanged and then calls this with true; setting true a second time
        /// does neither.
        /// </summary>
        public Action<bool> SelectAllItemsAction { get; set; }

        #endregion
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prpeytyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
            }
        }

        #endregion
        #region  验证
        /// <summary>
        /// Returns string.Empty unless a subclass overrides it; this generic class never calls it
        /// itself.
        /// </summary>
        public virtual string Validate()
        {
            return string.Empty;
        }
        #endregion
    }

    /// <summary>
    /// Untyped counterpart of Presenter&lt;T&gt; with no DeleteCommand. Its OnSaveChange accepts
    /// any object and its Init runs Validate.
    /// </summary>
    public abstract class Presenter : INotifyPropertyChanged, ISelectAllItems
    {
        private bool _selectAllItems;
        public event EventHandler<ValueEventArgs> SaveChange;
        public event EventHandler<StateEventArgs> Notice;
        public event EventHandler<StateEventArgs> Complate;
        public virtual void OnComplate(StateEnum stateEnum = StateEnum.完成)
        {
            if (Complate != null) { this.Complate(this, new StateEventArgs(stateEnum)); }
        }
        public virtual void OnSaveChange(Object value)
        {
            if (SaveChange != null)
            {
                this.SaveChange(this, new ValueEventArgs { NewValue = value });
            }
        }
        public virtual void OnNotice(StateEnum stateEnum = StateEnum.刷新状态)
        {
            if (Notice != null)
            {
                this.Notice(this, new StateEventArgs(stateEnum));
            }
        }
        #region 命令
        protected Presenter()
        {
            CloseCommand = new PPCommand<Window>(Close);
        }
        public PPCommand<Window> SaveCommand { get; set; }
        public PPCommand<Window> CloseCommand { get; set; }
        public virtual void Close(Window window)
        {
            window.Close();
        }
        #endregion
        #region 方法
        /// <summary>
        /// Calls Validate and discards the returned string, so an overriding Validate runs whenever
        /// Init runs, unless a subclass also replaces Init.
        /// </summary>
        public virtual void Init()
        {
            Validate();
        }
        public virtual string Validate()
        {
            return string.Empty;
        }
        #endregion
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prpeytyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prpeytyName));
            }
        }
        public bool IsSelectAllItems
        {
            get { return _selectAllItems; }
            set
            {
                if (_selectAllItems == value) return;
                _selectAllItems = value;
                OnPropertyChanged("IsSelectAllItems");
                if (SelectAllItemsAction != null)
                {
                    SelectAllItemsAction(value);
                }
            }
        }
        public Action<bool> SelectAllItemsAction { get; set; }

        #endregion

    }
    /// <summary>
    /// Command for bindings whose parameter is not needed: Execute ignores it and runs the stored
    /// Action.
    /// </summary>
    public class PPCommand : ICommand
    {
        private readonly Action _action;
        private readonly Func<bool> _canExecute;
        /// <summary>
        /// A null action is rejected at construction, so Execute always has something to run;
        /// canExecute may be left null.
        /// </summary>
        public PPCommand(Action action, Func<bool> canExecute = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            _action = action;
            _canExecute = canExecute;
        }
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled; otherwise the predicate is
            // evaluated on every query.
            return _canExecute == null || _canExecute();
        }
        /// <summary>
        /// Handlers are forwarded to CommandManager.RequerySuggested only when a predicate exists,
        /// so WPF re-queries CanExecute on its own triggers. Without a predicate the subscription
        /// is dropped, because the answer can never change.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }
        public void Execute(object parameter)
        {
            if (_action != null)
            {
                _action();
            }
        }
        /// <summary>
        /// Lets code invoke the command directly, passing null as the unused parameter.
        /// </summary>
        public void Execute()
        { Execute(null); }
    }

    public class PPCommand<T> : ICommand
    {
        private Action<T> _action;
        private Func<bool> _canExecute;
        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                {

                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {

                    CommandManager.RequerySuggested -= value;
                }
            }
        }
        public void Execute(object parameter)
        {
            if (_action != null)
            {
                // Casts the parameter to T, so a parameter of another type throws
                // InvalidCastException. For a value type such as int, a null parameter cannot be
                // unboxed and also throws.
                _action((T)parameter);
            }
        }
        /// <summary>
        /// As with PPCommand, a null action throws ArgumentNullException at construction;
        /// canExecute is optional.
        /// </summary>
        public PPCommand(Action<T> action, Func<bool> canExecute = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action参数为空!");
            }
            _action = action;
            _canExecute = canExecute;
        }
    }
}
