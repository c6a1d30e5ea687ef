/*
 * The contract the history view binds to: search text, date range and selection inputs, the
 * filtered collection view and record count, record actions, settings paths, and flags for
 * instrument type and context-menu visibility. Several inputs are write-only, because the view
 * pushes Dates, Selection and FilteredRecordCount, and the implementation turns them into filter
 * state or property notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Prism.Interactivity.InteractionRequest;
using Infragistics.Collections;
using CalroVex.InstrumentSupport;
using CalroVex.PrismUtility;

using CalroVex.MercuryCommonHistoryService;
using CalroVex.MercuryCommonApplicationService;

namespace CalroVex.AppCommonViewModels.ViewModel
{
    public interface IHistoryViewModel : IViewModel<IHistoryService> , INotifyPropertyChanged, IDisposable
    {
        string SearchTerms { get; set; }
        DateCollection Dates { set; }
        ICollectionView CollectionView { get; }
        List<Record> Selection { set; }
        /// <summary>
        /// Runs the requested action on the current selection together with the view's current
        /// item.
        /// </summary>
        void Action( Actions action );
        int FilteredRecordCount { set; }
        string RecordCount { get; }
        ICommand ClearFilterCommand { get; }
        InteractionRequest<Notification> SelectRequest { get; }

        ICommand OpenResultsCommand { get; }
        IMercuryInstrument InstrumentService { get; }
        bool IsLoaderIdle { get; }
        ObservableCollection<String> CurrentSegments { get; }
        ObservableCollection<String> CurrentSignals { get; }

        string SettingsFolder { get; }
        string SettingsFile { get; }

        IApplicationService ApplicationService { get; }
        bool ShowSendToRunningQueue { get; }
        bool ShowSendToDesignView { get; }
        bool ShowCopyProcedureToNewExperiment { get; }
        bool EnableCopyProcedureToNewExperiment { get; }
        bool HasProcedureSignals { get; }
        bool ShowSeparator { get; }
        bool GuardianAllowed { get; }

        bool IsRheology { get; }
        bool IsThermal { get; }
        bool IsTma { get; }
        bool IsX3 { get; }
    }
}
