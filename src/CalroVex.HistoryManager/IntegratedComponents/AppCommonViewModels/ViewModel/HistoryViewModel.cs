/*
 * Presents the history service's record collection through a filtered CollectionViewSource,
 * narrowing it by space-separated search words and an inclusive date range, and exposes menu
 * visibility flags for the selected file records. Setting SearchTerms or Dates recomputes the
 * filter inputs and refreshes the view, whose Filter delegate Matches hands them to each Record's
 * own Match. Moving the current item reads that record's results-file header to fill the segment
 * and signal lists. Action merges the file selection with the current item before passing them to
 * the model or opening a window or dialog. Dispose detaches the handlers the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Collections;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Services.Dialogs;
using CalroVex.AppCommonViewModels.Properties;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral.Plugins.History;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonApplicationService;
using CalroVex.MercuryCommonHistoryService;
using CalroVex.MercuryCommonNotificationService;
using CalroVex.PrismUtility;
using CalroVex.SystemWindowsForms;
using CalroVex.PublicInterfaces.Guardian;
using IInstrument = CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral.IInstrument;

namespace CalroVex.AppCommonViewModels.ViewModel
{
    public class HistoryViewModel : ViewModel<IHistoryService>, IHistoryViewModel
    {
        /// <summary>
        /// The collection handed in by the view; the Dates setter and OnClearFilter clear this same
        /// object, so the caller's collection is emptied too.
        /// </summary>
        protected DateCollection _dates;
        protected int _instrumentTypeSelection;

        protected CollectionViewSource _collectionViewSource = new CollectionViewSource();
        /// <summary>
        /// Start and end of the inclusive date range; the Dates setter moves the end to the last
        /// second of its day.
        /// </summary>
        protected DateTime _startDate = DateTime.Today;
        protected DateTime _endDate = DateTime.Today;
        protected string _searchTerms = "";
        protected int _filteredRecordCount;
        /// <summary>
        /// Holds only records whose ItemProtocol is "file:", and the menu flags below test this
        /// list.
        /// </summary>
        protected List<Record> _selection = new List<Record>();

        /// <summary>
        /// Cleared and refilled each time the view's current item changes.
        /// </summary>
        readonly ObservableCollection<string> _currentSegments = new ObservableCollection<string>();
        readonly ObservableCollection<string> _currentSignals = new ObservableCollection<string>();

        public HistoryViewModel( IApplicationService applicationService, INotificationService notificationService, IMercuryInstrument instrumentService, IDialogService dialogService )
        {
            // Every dependency is required; a null one throws before any event handler is
            // attached.
            ApplicationService = applicationService ?? throw new ArgumentNullException();
            NotificationService = notificationService ?? throw new ArgumentNullException();
            InstrumentService = instrumentService ?? throw new ArgumentNullException();
            DialogService = dialogService ?? throw new ArgumentNullException();

            // Relays the service's IsLoaderIdle change so bindings to this view model's
            // IsLoaderIdle re-read it.
            ApplicationService.PropertyChanged += _applicationService_PropertyChanged;

            // Running the setter here makes OnSearch build SearchPatterns before the filter is
            // installed; Refresh checks for a null view because no source is assigned yet.
            SearchTerms = "";
            SelectRequest = new InteractionRequest<Notification>();

            // Assigning the source creates the view, so the filter and the event hooks below must
            // come after this line.
            _collectionViewSource.Source = Model.Collection;
            // Matches runs for each item on every Refresh.
            _collectionViewSource.View.Filter = Matches;

            ClearFilterCommand = new RelayCommand( OnClearFilter );
            OpenResultsCommand = new RelayCommand( OnOpenResultsCommand );

            _collectionViewSource.View.CollectionChanged += View_OnCollectionChanged;
            _collectionViewSource.View.CurrentChanged += View_CurrentChanged;
        }

        private void _applicationService_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Only IsLoaderIdle is relayed; other property names are ignored.
            switch( e.PropertyName )
            {
                case "IsLoaderIdle":
                    RaisePropertyChanged( "IsLoaderIdle" );
                    break;
            }
        }

        public IMercuryInstrument InstrumentService { get; }

        public IApplicationService ApplicationService { get; set; }

        private INotificationService NotificationService { get; }

        private IDialogService DialogService { get; }

        public ICommand SelectCommand { get; private set; }

        public InteractionRequest<Notification> SelectRequest { get; set; }

        /// <summary>
        /// Words built by OnSearch; an empty search gives a one-element array holding an empty
        /// string, since splitting "" yields [""].
        /// </summary>
        protected string[] SearchPatterns { get; set; }

        /// <summary>
        /// True only while Dates holds at least one date.
        /// </summary>
        protected bool FilterDates { get; set; }

        public string SearchTerms
        {
            get
            {
                return _searchTerms;
            }

            set
            {
                // OnSearch reads the terms back through the getter, so the field has to be
                // assigned first.
                _searchTerms = value;
                OnSearch( null );
                Refresh();
                RaisePropertyChanged( "SearchTerms" );
            }
        }

        public DateCollection Dates
        {
            set
            {
                _dates = value;
                // Only the first and last entries set the range, and they are swapped if reversed:
                // entries [day 5, day 2] give start day 2 and end day 5.
                if( null != _dates && _dates.Count > 0 )
                {
                    FilterDates = true;
                    _startDate = _dates[0];
                    _endDate = _dates[_dates.Count - 1];
                    if( _startDate > _endDate )
                    {
                        _startDate = _dates[_dates.Count - 1];
                        _endDate = _dates[0];
                    }
                    // Stretches the end to one second before the next day, so a midnight entry for
                    // day 5 ends at day 5 23:59:59 and includes that whole day.
                    _endDate = _endDate.AddDays( 1 ).Subtract( new TimeSpan( 0, 0, 1 ) );
                    Refresh();
                }
                else
                {
                    // A null or empty collection turns date filtering off, and a non-null one is
                    // cleared.
                    FilterDates = false;
                    if( _dates != null )
                    {
                        _dates.Clear();
                    }
                    Refresh();
                }
            }
        }

        public ICollectionView CollectionView
        {
            get
            {
                return _collectionViewSource.View;
            }

            // Any assigned value is ignored; the view always comes from _collectionViewSource.
            protected set
            {
            }
        }

        // Selection coming from view will always include non-file entries
        public List<Record> Selection
        {
            // Non-file records are dropped here; a null value throws when the loop starts.
            set
            {
                _selection.Clear();
                foreach( Record record in value )
                {
                    if( record.ItemProtocol == "file:" )
                    {
                        _selection.Add( record );
                    }
                }
                // Each of these flags reads _selection, so all are re-raised after it changes.
                RaisePropertyChanged( "ShowSendToRunningQueue" );
                RaisePropertyChanged( "ShowSendToDesignView" );
                RaisePropertyChanged( "ShowCopyProcedureToNewExperiment" );
                RaisePropertyChanged( "EnableCopyProcedureToNewExperiment" );
                RaisePropertyChanged( "HasProcedureSignals" );
                RaisePropertyChanged( "ShowSeparator" );
            }
        }

        public int FilteredRecordCount
        {
            set
            {
                // Notifies RecordCount rather than this property, because RecordCount is the text
                // that shows the stored count.
                _filteredRecordCount = value;
                RaisePropertyChanged( "RecordCount" );
            }
        }

        public string RecordCount
        {
            get
            {
                // The count is passed as argument 0 of the resource format string.
                return string.Format( Resources.TotalRecords, _filteredRecordCount);
            }
        }

        public ICommand ClearFilterCommand { get; private set; }

        public string SettingsFile
        {
            // A thermal instrument gives SettingsFolder\Thermal_History.setting; when no type
            // matches, the name is just "_History.setting".
            get { return Path.Combine( SettingsFolder, SettingsSuffix + "_History.setting" ); }
        }

        public string SettingsFolder
        {
            get
            {
                // The executing assembly's version becomes a folder level,
                // UserPath\History\<version>, so each version keeps separate settings.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return Path.Combine( Path.Combine( ApplicationService.UserPath, "History" ), version.ToString() );
            }
        }

        private string SettingsSuffix
        {
            get
            {
                // Tma is tested first, then Thermal, then Rheology, so the first check that passes
                // decides the suffix.
                if( IsTma )
                {
                    return "Tma";
                }
                else if( IsThermal )
                {
                    return "Thermal";
                }
                else if( IsRheology )
                {
                    return "Rheology";
                }
                return "";
            }
        }

        public bool ShowSendToRunningQueue
        {
            get
            {
                // An empty selection passes TrueForAll, so the item shows whenever the user is
                // allowed and the instrument is connected; otherwise each record's type string
                // must equal the connected model's name.
                return GuardianAllowed && InstrumentService.IsConnected && _selection.TrueForAll( r => r.InstrumentType == InstrumentService.Cortex.Model.ToString() );
            }
        }

        public bool ShowSendToDesignView
        {
            get
            {
                // Types are compared after FromInstrumentTypeName maps both sides; a null Cortex
                // fails any non-empty selection, while an empty selection still passes.
                return GuardianAllowed && _selection.TrueForAll( r => (InstrumentService.Cortex != null)
                                                                      ? Model.FromInstrumentTypeName( r.InstrumentType ) ==
                                                                        Model.FromInstrumentTypeName( InstrumentService.Cortex.Model.ToString() )
                                                                      : false );
            }
        }

        public bool ShowCopyProcedureToNewExperiment
        {
            get
            {
                // The Count == 1 test comes before _selection[0], so short-circuiting keeps the
                // index in range; the record's type must also match the plugin's instrument type.
                return GuardianAllowed
                       &&
                       Model.IsRheology( InstrumentService.GetInstrumentType )
                       &&
                       _selection.Count == 1
                       &&
                       Model.StringMatchesRheoType(
                        _selection[ 0 ].InstrumentType
                        ,
                        (ApplicationService.PluginDelegate as IInstrument).InstrumentType
                       );
            }
        }

        public bool EnableCopyProcedureToNewExperiment
        {
            get
            {
                // Unlike the Show flag, this ignores user rights and type and needs only one
                // selected file while the instrument is not running.
                return _selection.Count == 1 && !InstrumentService.IsRunning;
            }
        }

        public bool ShowSeparator
        {
            get
            {
                return ShowSendToRunningQueue || ShowSendToDesignView || ShowCopyProcedureToNewExperiment;
            }
        }

        public bool GuardianAllowed
        {
            get
            {
                // A null Guardian returns false before CurrentUser is touched.
                return (ApplicationService.Guardian != null)
                    && ApplicationService.Guardian.CurrentUser.IsEnabled( SettingConstants.CopyProcedureFromDataFileSettingGuid );
            }
        }

        public ObservableCollection<String> CurrentSegments
        {
            get
            {
                return _currentSegments;
            }
        }

        public ObservableCollection<String> CurrentSignals
        {
            get
            {
                return _currentSignals;
            }
        }

        public bool HasProcedureSignals
        {
            get
            {
                return (CurrentSignals.Count > 0);
            }
        }

        public ICommand OpenResultsCommand { get; protected set; }

        public bool IsLoaderIdle => ApplicationService.IsLoaderIdle;

        public bool IsRheology => Model.IsRheology( InstrumentService.GetInstrumentType );

        public bool IsThermal => Model.IsThermal( InstrumentService.GetInstrumentType );

        public bool IsTma => Model.IsTma( InstrumentService.GetInstrumentType );

        /// <summary>
        /// Cortex is read only when IsThermal is true, because &amp;&amp; short-circuits.
        /// </summary>
        public bool IsX3 => IsThermal && Model.IsX3( InstrumentService.Cortex.Model );

        private void View_CurrentChanged( object sender, EventArgs e )
        {
            // Clearing first means a record with no readable metadata leaves both lists empty.
            CurrentSegments.Clear();
            CurrentSignals.Clear();

            Record record = _collectionViewSource.View.CurrentItem as Record;
            if( record == null )
            {
                return;
            }
            // Blank types and "undefined" in any letter case return early without opening the
            // file.
            if( string.IsNullOrWhiteSpace( record.InstrumentType ) || record.InstrumentType.ToLower() == "undefined" )
            {
                return;
            }

            // Open up the results doc and read the metadata
            var doc = new ResultsDocHeaderOnly();

            // A file that cannot be read leaves both lists empty.
            if( doc.ReadFile( record.ItemPath ) == false )
            {
                return;
            }

            // A missing key leaves the string null, and that list is skipped below.
            doc.Metadata.TryGetValue( "proceduresegments",
                out string segments );
            doc.Metadata.TryGetValue( "proceduresignals",
                out string signals );

            if( segments != null )
            {
                // Segments split on both ';' and '#', so "a;b#c" gives three entries, while
                // signals split only on ';'; empty pieces are kept, so "a;;b" adds an empty entry.
                foreach( string seg in segments.Split( new char[] { ';', '#' } ) )
                {
                    CurrentSegments.Add( seg );
                }
            }
            if( signals != null )
            {
                foreach( string signal in signals.Split( new char[] { ';' } ) )
                {
                    CurrentSignals.Add( signal );
                }
            }
        }

        private void View_OnCollectionChanged( object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
        {
            // RecordCount reads _filteredRecordCount, which is set from outside through
            // FilteredRecordCount.
            if( _collectionViewSource.View is ListCollectionView )
            {
                RaisePropertyChanged( "RecordCount" );
            }
        }

        protected bool Matches( object item )
        {
            if( item == null )
            {
                return false;
            }
            // The record's own Match decides, using the current patterns and the date range, which
            // is applied only when FilterDates is set.
            return (item as Record).Match( SearchPatterns, FilterDates, _startDate, _endDate );
        }

        protected void Refresh()
        {
            if( CollectionView != null )
            {
                CollectionView.Refresh();
            }
        }

        protected void OnSearch( object arg )
        {
            // Trims, replaces each of [ ] ( ) ^ $ { } | + ? \ with a space, collapses runs of
            // spaces and trims again; "  (abc)+def " becomes "abc def" and splits into ["abc",
            // "def"]. Only spaces separate words, and characters such as '.' and '*' pass through.
            string text = SearchTerms.TrimStart();
            text = text.TrimEnd();
            text = Regex.Replace( text, @"\[", " " );
            text = Regex.Replace( text, @"\]", " " );
            text = Regex.Replace( text, @"\(", " " );
            text = Regex.Replace( text, @"\)", " " );
            text = Regex.Replace( text, @"\^", " " );
            text = Regex.Replace( text, @"\$", " " );
            text = Regex.Replace( text, @"\{", " " );
            text = Regex.Replace( text, @"\}", " " );
            text = Regex.Replace( text, @"\|", " " );
            text = Regex.Replace( text, @"\+", " " );
            text = Regex.Replace( text, @"\?", " " );
            text = Regex.Replace( text, @"\\", " " );
            text = Regex.Replace( text, @" +", " " );
            text = text.TrimStart();
            text = text.TrimEnd();
            SearchPatterns = text.Split( new char[] { ' ' } );
            Refresh();
        }

        public void Action( Actions action )
        {
            // Copies the file selection and adds the current item if it is missing; that item can
            // be a non-file record, since only _selection is filtered.
            List<Record> records = new List<Record>( _selection );
            if( _collectionViewSource.View.CurrentItem is Record record )
            {
                if( !records.Contains( record ) )
                {
                    records.Add( record );
                }
            }

            switch( action )
            {
                case Actions.Open:
                    Model.ApplyAction( action, records );
                    // Re-raised so bindings read the loader state again after the open request.
                    RaisePropertyChanged( "IsLoaderIdle" );
                    break;
                case Actions.Copy:
                    Model.ApplyAction( action, records );
                    break;
                case Actions.Move:
                    Model.ApplyAction( action, records );
                    break;
                case Actions.Export:
                    Model.ApplyAction( action, records );
                    break;
                case Actions.Delete:
                    Model.ApplyAction( action, records );
                    break;
                case Actions.Undelete:
                    Model.ApplyAction( action, records );
                    break;
                case Actions.Properties:
                    // Properties shows the history property window and does not use the gathered
                    // records.
                    ApplicationService.ShowHistoryPropertyWindow();
                    break;
                case Actions.Filter:
                    // Opens the column selector dialog by name with a title parameter, and its
                    // result is ignored.
                    IDialogParameters dialogParameters = new DialogParameters( "title=Column Selector" );
                    DialogService.ShowDialog( "HistoryColumnSelectDialog", dialogParameters, r => { } );
                    break;
                case Actions.CopyProcedureToNewExperiment:
                    Model.ApplyAction( action, records );
                    break;
            }
        }

        private void OnClearFilter( object arg )
        {
            // Clears the dates in place and turns date filtering off; the SearchTerms assignment
            // then rebuilds the patterns and refreshes, so both filters are reset by the time the
            // view refreshes.
            if( _dates != null )
            {
                _dates.Clear();
            }
            FilterDates = false;
            SearchTerms = "";
        }

        private void OnOpenResultsCommand( object arg )
        {
            // While the loader is busy, a warning box is posted and nothing opens.
            if( !IsLoaderIdle )
            {
                ApplicationService.PostTAMessageBox( Resources.BusyLoading, Resources.ResultsManagerBusy,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, "" );
                return;
            }

            Action( Actions.Open );
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removes the same handlers the constructor attached, checking for null first.
            if( _collectionViewSource != null && _collectionViewSource.View != null )
            {
                _collectionViewSource.View.CollectionChanged -= View_OnCollectionChanged;
                _collectionViewSource.View.CurrentChanged -= View_CurrentChanged;
            }

            if( ApplicationService != null )
            {
                ApplicationService.PropertyChanged -= _applicationService_PropertyChanged;
            }
        }
    }
}
