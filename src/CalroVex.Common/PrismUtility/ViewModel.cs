/*
 * Base view-model types. ViewModel<T> adds property-change notification and looks up its model
 * from the global service locator. DialogAwareViewModel<T> takes its Title from the dialog's
 * "title" parameter. The two command classes pass a delegate straight to Prism's
 * DelegateCommand<T>.
 */
using System;
using CommonServiceLocator;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace CalroVex.PrismUtility
{
    public interface IViewModel<T>
    {
    }

    public class ViewModel<T> : BindableBase, IViewModel<T>, IDisposable
    {
        // The host's model, got from its container when used.
        public T Model => ServiceLocator.Current.GetInstance<T>();

        public virtual void Dispose()
        {
        }
    }

    public class DialogAwareViewModel<T> : ViewModel<T>, IDialogAware
    {
        public string Title { get; protected set; }

        public virtual void OnDialogOpened( IDialogParameters parameters )
        {
            Title = parameters.GetValue<string>( "title" );
        }

        public virtual void OnDialogClosed()
        {
        }
    }

    public class RelayCommand : DelegateCommand<object>
    {
        public RelayCommand( Action<object> executeMethod ) : base( executeMethod )
        {
        }
    }

    public class StrongDelegateCommand<T> : DelegateCommand<T>
    {
        public StrongDelegateCommand( Action<T> executeMethod ) : base( executeMethod )
        {
        }
    }
}
