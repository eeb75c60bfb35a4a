/*
 * WPF ICommand wrappers around delegates. The generic form casts the command parameter to T and
 * passes it to an execute action and an optional can-execute predicate. The plain form runs a
 * parameterless action and is always executable. Both forward CanExecuteChanged to
 * CommandManager.RequerySuggested, so WPF rechecks CanExecute whenever it suggests a requery.
 */
using System;
using System.Windows.Input;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class GenericCommand<T> : ICommand
    {
        private readonly Action<T> _execute = null;
        private readonly Predicate<T> _canExecute = null;

        public GenericCommand(Action<T> executeMethod, Predicate<T> canExecuteMethod = null)
        {
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");

            _execute = executeMethod;
            _canExecute = canExecuteMethod;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled. The cast throws if parameter is not
            // a T, and a null parameter throws when T is a value type.
            return ((_canExecute == null) || _canExecute((T)parameter));
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // The same cast rules as CanExecute apply to the parameter here.
            _execute((T)parameter);
        }
    }

    public class GenericCommand : ICommand
    {
        private readonly Action _execute = null;

        public GenericCommand(Action executeMethod)
        {
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");

            _execute = executeMethod;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // The command parameter is ignored.
            _execute();
        }
    }
}
