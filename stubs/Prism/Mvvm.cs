// Stand-in for Prism.Core 7.2 (Prism.Mvvm, Prism.Commands), which no registry here serves: only what the project calls.
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged( string propertyName )
        {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }
    }
}

namespace Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> _executeMethod;

        public DelegateCommand( Action<T> executeMethod )
        {
            _executeMethod = executeMethod;
        }

        /// <summary>
        /// Subscriptions are discarded in this stub, unlike Prism's DelegateCommand, which keeps
        /// its handlers and raises them on RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute( object parameter )
        {
            return true;
        }

        public void Execute( object parameter )
        {
            _executeMethod( (T)parameter );
        }
    }
}
