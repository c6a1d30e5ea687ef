using System;
using System.Text.RegularExpressions;

namespace CalroVex.MercuryCommonHistoryService
{
    // One run record of the History pane.
    public class Record
    {
        public string ItemProtocol { get; set; }
        public string ItemPath { get; set; }
        public string InstrumentType { get; set; }
        public DateTime RunDate { get; set; }

        // True when every non-empty pattern is found, ignoring case, in the path or the instrument type,
        // and, with filterDates, the run date lies within start..end. An invalid pattern matches nothing.
        public bool Match( string[] patterns, bool filterDates, DateTime start, DateTime end )
        {
            // Both ends are inclusive: a RunDate equal to start or end passes.
            if( filterDates && ( RunDate < start || RunDate > end ) )
            {
                return false;
            }
            foreach( string pattern in patterns )
            {
                // Empty patterns, such as a split of repeated spaces gives, are skipped, so an
                // empty search matches every record.
                if( pattern.Length == 0 )
                {
                    continue;
                }
                try
                {
                    // A null path or instrument type is searched as an empty string.
                    if( !Regex.IsMatch( ItemPath ?? "", pattern, RegexOptions.IgnoreCase )
                        && !Regex.IsMatch( InstrumentType ?? "", pattern, RegexOptions.IgnoreCase ) )
                    {
                        return false;
                    }
                }
                catch( ArgumentException )
                {
                    // An invalid pattern, such as a lone "*", throws ArgumentException and counts
                    // as no match.
                    return false;
                }
            }
            return true;
        }
    }
}
