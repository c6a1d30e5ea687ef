/*
 * Defines the actions that can be applied to history records, and the service contract. The
 * service holds the observable record collection, applies one action to a list of records at a
 * time, and classifies instrument type strings and instrument models.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CalroVex.MercuryCommonHistoryService
{
    public enum Actions
    {
        Open,
        Copy,
        Move,
        Export,
        Delete,
        Undelete,
        Properties,
        Filter,
        CopyProcedureToNewExperiment
    }

    // The host's history service: its records and what is done to them.
    public interface IHistoryService
    {
        ObservableCollection<Record> Collection { get; }
        void ApplyAction( Actions action, List<Record> records );
        string FromInstrumentTypeName( string instrumentTypeName );
        bool IsRheology( string instrumentType );
        bool IsThermal( string instrumentType );
        bool IsTma( string instrumentType );
        bool IsX3( object model );
        bool StringMatchesRheoType( string instrumentType, string rheoType );
    }
}
