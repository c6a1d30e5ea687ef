/*
 * Writes a temporary file holding two header lines, an empty line and a body line. It checks that
 * only the header keys are read, then deletes the file and expects ReadFile to fail.
 */
using System.IO;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral.Plugins.History;
using Xunit;

public class ResultsDocHeaderOnlyTests
{
    [Fact]
    public void ReadsTheHeaderOnlyAndFailsOnAMissingFile()
    {
        string path = Path.GetTempFileName();
        // The ';', '#' and '/' in the values survive because only the first '=' on a line splits
        // it.
        File.WriteAllText( path, "proceduresegments=Equilibrate at 40;Ramp 10 C/min#to 300\nproceduresignals=Time;Temperature;Heat Flow\n\nbody=not read\n" );
        var doc = new ResultsDocHeaderOnly();

        Assert.True( doc.ReadFile( path ) );
        Assert.Equal( "Equilibrate at 40;Ramp 10 C/min#to 300", doc.Metadata[ "proceduresegments" ] );
        Assert.Equal( "Time;Temperature;Heat Flow", doc.Metadata[ "proceduresignals" ] );
        Assert.False( doc.Metadata.ContainsKey( "body" ) );

        File.Delete( path );
        // A missing file raises FileNotFoundException, which is an IOException, so ReadFile
        // returns false.
        Assert.False( doc.ReadFile( path ) );
    }
}
