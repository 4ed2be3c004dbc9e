/*
 * Wraps a typed action and an optional predicate as an ICommand, so bound controls can call them
 * with an object parameter that is cast to T. Nothing here watches the predicate, so callers must
 * call RaiseCanExecuteChanged themselves when its answer changes.
 */
using System;
using System.Windows.Input;

namespace MobileContacts.Core
{
    public class Command<T> : ICommand
    {
        readonly Action<T> _executeMethod;
        readonly Func<T, bool> _canExecuteMethod;

        public Command(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public Command(Action<T> executeMethod)
        {
            _executeMethod = executeMethod;
        }

        /// <summary>
        /// With no predicate the command is always enabled; otherwise the parameter is cast to T
        /// before the predicate runs, and a parameter of another type throws InvalidCastException.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canExecuteMethod == null)
            {
                return true;
            }

            return _canExecuteMethod((T)parameter);
        }

        public event EventHandler CanExecuteChanged;

        protected void OnCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public void Execute(object parameter)
        {
            _executeMethod((T)parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
