/*
 * The contract for the column selector view model: its column entries and its move up, move down
 * and show checked commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using CalroVex.PrismUtility;
using CalroVex.MercuryCommonHistoryService;

namespace CalroVex.AppCommonViewModels.ViewModel
{
    public interface IHistoryColumnSelectViewModel : IViewModel<IHistoryService> , INotifyPropertyChanged, IDisposable
    {
        List<SelectRecord> SelectRecords { get; }
        ICommand MoveUpCommand { get; }
        ICommand MoveDownCommand { get; }
        ICommand ShowCheckedCommand { get; }
    }
}
