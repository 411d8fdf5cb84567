/*
 * Wraps delegates as WPF commands for binding. The plain form ignores its parameter and is always
 * enabled, while the generic form casts the parameter to T for both its enable test and its
 * action. Both forward CanExecuteChanged to CommandManager.RequerySuggested, so WPF re-queries
 * CanExecute on its own input and focus events rather than the commands raising it.
 */
using System;
using System.Windows.Input;

namespace JalnoFen.Tuneup.Command
{
    /// <summary>
    /// Runs an Action and ignores the command parameter; always enabled.
    /// </summary>
    public class PCOptimizerCommand : ICommand
    {
        private readonly Action _execute;

        public PCOptimizerCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }

    /// <summary>
    /// Runs an Action on the command parameter, when canExecute allows it.
    /// </summary>
    public class PCOptimizerCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public PCOptimizerCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null canExecute leaves the command enabled; a parameter that is not a T makes the
            // cast throw InvalidCastException.
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
