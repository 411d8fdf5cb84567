/*
 * Adapts a parameterless Action and an optional Func<bool> to WPF's ICommand, and both Execute and
 * CanExecute ignore the command parameter. Listeners learn that the CanExecute result may have
 * changed only when RaiseCanExecuteChanged is called explicitly.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace JalnoFen.Common.Command
{
    public class DelegateCommand : ICommand
    {
        private readonly Action _Command;
        private readonly Func<bool> _CanExecute;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Command is required, and a null value throws ArgumentNullException. Leaving CanExecute
        /// out makes CanExecute return true every time.
        /// </summary>
        public DelegateCommand(Action Command, Func<bool> CanExecute = null)
        {
            if (Command == null)
                throw new ArgumentNullException();

            _CanExecute = CanExecute;
            _Command = Command;

        }

        public void Execute(object Parameter)
        {
            _Command();

        }

        public bool CanExecute(object Parameter)
        {
            if (_CanExecute == null)
                return true;

            return _CanExecute();
        }

        public void RaiseCanExecuteChanged()
        {
            // The handler is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
