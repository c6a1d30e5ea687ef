/*
 * Declares an interface that only exposes an instrument type string, and a reader that loads a
 * results file's header into a string dictionary. The reader stops at the first empty line, so the
 * body of the file is never parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral
{
    public interface IInstrument
    {
        string InstrumentType { get; }
    }
}

namespace CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral.Plugins.History
{
    // Reads only the header of a results file: "key=value" lines up to the first empty line.
    public class ResultsDocHeaderOnly
    {
        public Dictionary<string, string> Metadata { get; } = new Dictionary<string, string>();

        public bool ReadFile( string path )
        {
            // Clearing first means keys from a previous file never survive, whether this read
            // succeeds or fails.
            Metadata.Clear();
            try
            {
                using( StreamReader reader = new StreamReader( path ) )
                {
                    string line;
                    // The loop also ends at end of file, where ReadLine gives null.
                    while( !string.IsNullOrEmpty( line = reader.ReadLine() ) )
                    {
                        int equals = line.IndexOf( '=' );
                        // A line with no '=' or one that starts with '=' is skipped. A repeated
                        // key keeps its last value, and a value may contain further '='
                        // characters.
                        if( equals > 0 )
                        {
                            Metadata[ line.Substring( 0, equals ) ] = line.Substring( equals + 1 );
                        }
                    }
                }
                return true;
            }
            catch( IOException )
            {
                return false;
            }
            catch( UnauthorizedAccessException )
            {
                return false;
            }
        }
    }
}
