// Stand-in for Prism.Wpf 7.2 (interaction requests and dialogs), which no registry here serves: only what the
// project calls. The dialog service itself shows WPF windows, so it is an interface only.
using System;
using System.Collections.Generic;

namespace Prism.Interactivity.InteractionRequest
{
    public class Notification
    {
    }

    public class InteractionRequest<T>
    {
    }
}

namespace Prism.Services.Dialogs
{
    public interface IDialogResult
    {
    }

    public interface IDialogParameters
    {
        T GetValue<T>( string key );
    }

    // Parameters from a query such as "title=Column Selector&name=value".
    public class DialogParameters : IDialogParameters
    {
        readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public DialogParameters( string query )
        {
            foreach( string pair in query.Split( '&' ) )
            {
                string[] parts = pair.Split( new[] { '=' }, 2 );
                // Keys and values are stored as written, while Prism's DialogParameters also
                // unescapes them.
                _parameters[ parts[ 0 ] ] = parts.Length > 1 ? parts[ 1 ] : "";
            }
        }

        public T GetValue<T>( string key )
        {
            return _parameters.TryGetValue( key, out object value ) ? (T)value : default( T );
        }
    }

    public interface IDialogAware
    {
        string Title { get; }
        void OnDialogOpened( IDialogParameters parameters );
        void OnDialogClosed();
    }

    public interface IDialogService
    {
        void ShowDialog( string name, IDialogParameters parameters, Action<IDialogResult> callback );
    }
}
