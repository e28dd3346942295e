// Stand-in for MvvmCross 4's commands: IMvxCommand, MvxCommand and MvxCommand<T>.
using System;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxCommand : ICommand
    {
        bool CanExecute();

        void Execute();
    }

    public class MvxCommand : IMvxCommand
    {
        #region Fields

        private readonly Action _execute;

        #endregion

        #region Constructor

        public MvxCommand(Action execute)
        {
            _execute = execute;
        }

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Methods

        /// <summary>
        /// CanExecute always returns true in both command classes here, and CanExecuteChanged is
        /// never raised; MvvmCross commands also accept a can-execute function and raise that event
        /// on request.
        /// </summary>
        public bool CanExecute()
        {
            return true;
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        public void Execute()
        {
            _execute();
        }

        public void Execute(object parameter)
        {
            Execute();
        }

        #endregion
    }

    public class MvxCommand<T> : IMvxCommand
    {
        #region Fields

        private readonly Action<T> _execute;

        #endregion

        #region Constructor

        public MvxCommand(Action<T> execute)
        {
            _execute = execute;
        }

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Methods

        public bool CanExecute()
        {
            return true;
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        public void Execute()
        {
            Execute(default(T));
        }

        public void Execute(object parameter)
        {
            Execute(parameter is T ? (T)parameter : default(T));
        }

        public void Execute(T parameter)
        {
            _execute(parameter);
        }

        #endregion
    }
}
