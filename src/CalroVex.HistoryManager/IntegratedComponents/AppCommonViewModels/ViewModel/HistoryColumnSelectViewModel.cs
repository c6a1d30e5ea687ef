/*
 * A dialog view model for choosing and ordering the history list's columns, exposing a list of
 * column entries and three commands bound by the dialog view. The constructor fills the entry list
 * and creates the commands. The dialog open and close hooks pass straight to the base class, so no
 * dialog parameters are read here.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Mvvm;
using Prism.Services;
using Prism.Services.Dialogs;
using CalroVex.PrismUtility;
using CalroVex.MercuryCommonApplicationService;
using CalroVex.MercuryCommonHistoryService;
using CalroVex.MercuryCommonNotificationService;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.InstrumentSupport;

namespace CalroVex.AppCommonViewModels.ViewModel
{
    /// <summary>
    /// One row of the column selector: whether the column is shown, its name and its size.
    /// </summary>
    public class SelectRecord
    {
        public bool IsSelected { get; set; }
        public string ColumnName { get; set; }
        public int Size { get; set; }
    }

    public class HistoryColumnSelectViewModel :
        DialogAwareViewModel<IHistoryService>,
        IHistoryColumnSelectViewModel
    {
        /// <summary>
        /// Builds the commands first, then seeds five entries, all selected, named ColumnName0 to
        /// ColumnName4 with sizes 20 to 24 in that order.
        /// </summary>
        public HistoryColumnSelectViewModel(IApplicationService applicationService)
        {
            MoveUpCommand = new StrongDelegateCommand<object>(OnMoveUp);
            MoveDownCommand = new StrongDelegateCommand<object>(OnMoveDown);
            ShowCheckedCommand = new StrongDelegateCommand<object>(OnShowChecked);

            SelectRecords = new List<SelectRecord>();

            SelectRecord record = new SelectRecord();
            record.IsSelected = true;
            record.ColumnName = "ColumnName0";
            record.Size = 20;
            SelectRecords.Add( record );
            record = new SelectRecord();
            record.IsSelected = true;
            record.ColumnName = "ColumnName1";
            record.Size = 21;
            SelectRecords.Add( record );
            record = new SelectRecord();
            record.IsSelected = true;
            record.ColumnName = "ColumnName2";
            record.Size = 22;
            SelectRecords.Add( record );
            record = new SelectRecord();
            record.IsSelected = true;
            record.ColumnName = "ColumnName3";
            record.Size = 23;
            SelectRecords.Add( record );
            record = new SelectRecord();
            record.IsSelected = true;
            record.ColumnName = "ColumnName4";
            record.Size = 24;
            SelectRecords.Add( record );
        }

        /// <summary>
        /// The list is created once in the constructor, so every binding sees the same instance,
        /// and the setter is reachable only from derived classes.
        /// </summary>
        public List<SelectRecord> SelectRecords { get; protected set; }
        public ICommand MoveUpCommand { get; protected set; }
        public ICommand MoveDownCommand { get; protected set; }
        public ICommand ShowCheckedCommand { get; protected set; }

        public override void OnDialogOpened(IDialogParameters parameters)
        {
            base.OnDialogOpened(parameters);
        }

        public override void OnDialogClosed()
        {
            base.OnDialogClosed();
        }

        private void OnMoveUp(object arg)
        {
        }

        private void OnMoveDown(object arg)
        {
        }

        private void OnShowChecked(object arg)
        {
        }
    }
}
