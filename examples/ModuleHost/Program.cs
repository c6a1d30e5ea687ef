// Does the host program's part: hands the module its container, then opens the column selector
// as the History pane's Filter action does.
using System;
using System.Linq;
using CalroVex.AppCommonViewModels.ViewModel;
using CalroVex.MercuryCommonApplicationService;
using Prism.Modularity;
using Prism.Services.Dialogs;
using Prism.Unity;

// The host's own service goes in first, as the host program's container would already hold it
// before loading the module.
var container = new UnityContainerExtension();
container.RegisterSingleton( typeof( IApplicationService ), typeof( Host.ApplicationService ) );

// As a module catalog does: the module type by name, created and handed the container.
var moduleType = typeof( IHistoryViewModel ).Assembly.GetType( "CalroVex.AppCommonViewModels.Module" );
// GetType gives null for an unknown name, and Activator.CreateInstance then throws; the type needs
// a public parameterless constructor.
var module = (IModule)Activator.CreateInstance( moduleType );
module.RegisterTypes( container );
module.OnInitialized( container );

var dialog = (IHistoryColumnSelectViewModel)container.Resolve( typeof( IHistoryColumnSelectViewModel ) );
var dialogAware = (IDialogAware)dialog;
// Title is set from the "title" parameter here, so it is read only after this call.
dialogAware.OnDialogOpened( new DialogParameters( "title=Column Selector" ) );
Console.WriteLine( "Title: " + dialogAware.Title );
foreach( SelectRecord column in dialog.SelectRecords )
{
    Console.WriteLine( $"  {column.ColumnName}  size {column.Size}  selected {column.IsSelected}" );
}
dialogAware.OnDialogClosed();

// HistoryViewModel needs WPF to be constructed: only its registration is shown.
var registration = container.Instance.Registrations.First( r => r.RegisteredType == typeof( IHistoryViewModel ) );
Console.WriteLine( "IHistoryViewModel: " + registration.MappedToType.FullName );
