/*
 * Tests that the view-model assembly's resource strings load, and that its module, created by type
 * name, registers what it should. The module is handed a Unity container holding the stub
 * application service. The column selector must resolve as a singleton whose dialog title and five
 * default columns come through, and IHistoryViewModel must map to HistoryViewModel.
 */
using System;
using System.Linq;
using CalroVex.AppCommonViewModels.Properties;
using CalroVex.AppCommonViewModels.ViewModel;
using CalroVex.MercuryCommonApplicationService;
using Prism.Modularity;
using Prism.Services.Dialogs;
using Prism.Unity;
using Xunit;

public class ModuleTests
{
    [Fact]
    public void ViewModelStringsResolveFromTheEmbeddedResources()
    {
        // TotalRecords is a format string with one placeholder, and 3 fills it to give "3
        // records".
        Assert.Equal( "3 records", string.Format( Resources.TotalRecords, 3 ) );
        Assert.Equal( "Instrument Busy Loading Data", Resources.BusyLoading );
        Assert.Equal( "This is not available while Results Manager is gathering information for History", Resources.ResultsManagerBusy );
    }

    [Fact]
    public void ModuleRegistersItsViewModelsInTheHostsContainer()
    {
        var container = new UnityContainerExtension();
        // Registered before the module runs, so the application service is already in the
        // container when its view models are resolved.
        container.RegisterSingleton( typeof( IApplicationService ), typeof( Host.ApplicationService ) );
        var module = (IModule)Activator.CreateInstance( typeof( IHistoryViewModel ).Assembly.GetType( "CalroVex.AppCommonViewModels.Module" ) );
        module.RegisterTypes( container );
        module.OnInitialized( container );

        var dialog = container.Resolve( typeof( IHistoryColumnSelectViewModel ) );
        Assert.IsType<HistoryColumnSelectViewModel>( dialog );
        // Resolving twice gives the same object, which shows a singleton registration.
        Assert.Same( dialog, container.Resolve( typeof( IHistoryColumnSelectViewModel ) ) );
        var columnSelect = (HistoryColumnSelectViewModel)dialog;
        columnSelect.OnDialogOpened( new DialogParameters( "title=Column Selector" ) );
        Assert.Equal( "Column Selector", columnSelect.Title );
        Assert.Equal( new[] { "ColumnName0", "ColumnName1", "ColumnName2", "ColumnName3", "ColumnName4" },
            columnSelect.SelectRecords.Select( r => r.ColumnName ) );

        // Only the registration's mapping is read, so no HistoryViewModel is built.
        Assert.Equal( typeof( HistoryViewModel ),
            container.Instance.Registrations.Single( r => r.RegisteredType == typeof( IHistoryViewModel ) ).MappedToType );
    }
}
