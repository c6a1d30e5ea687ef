/*
 * Checks Record.Match through a helper that splits the search text on single spaces with the date
 * filter off. It then checks the date filter alone, using one empty pattern.
 */
using System;
using Record = CalroVex.MercuryCommonHistoryService.Record;
using Xunit;

// Record.Match with the patterns as HistoryViewModel.OnSearch makes them (the search text split on spaces).
public class RecordTests
{
    static readonly Record Dsc = new Record { ItemPath = @"C:\Data\Alpha\polymer_run1.tri", InstrumentType = "DSC", RunDate = new DateTime( 2026, 3, 10, 14, 0, 0 ) };
    static readonly Record Rheo = new Record { ItemPath = @"C:\Data\Beta\gel_sweep.tri", InstrumentType = "DHR", RunDate = new DateTime( 2026, 3, 12, 23, 59, 0 ) };
    /// <summary>
    /// Tga runs one second after the midnight that ends the test range, so it falls just outside
    /// it.
    /// </summary>
    static readonly Record Tga = new Record { ItemPath = @"C:\Data\Alpha\ash.tri", InstrumentType = "TGA", RunDate = new DateTime( 2026, 3, 13, 0, 0, 1 ) };

    static bool Search( Record record, string text )
    {
        // Splitting "" gives one empty pattern, which Match skips, so an empty search matches
        // every record.
        return record.Match( text.Split( ' ' ), false, DateTime.MinValue, DateTime.MaxValue );
    }

    [Fact]
    public void SearchWordsMustAllMatchIgnoringCase()
    {
        Assert.True( Search( Dsc, "alpha dsc" ) );
        // Every word must match. Tga has Alpha but not DSC in its path or type, and Rheo has
        // neither word.
        Assert.False( Search( Tga, "alpha dsc" ) );
        Assert.False( Search( Rheo, "alpha dsc" ) );
        Assert.True( Search( Rheo, "GEL" ) );
        Assert.True( Search( Dsc, "poly.*run" ) );
        Assert.False( Search( Rheo, "poly.*run" ) );
    }

    [Fact]
    public void EmptySearchMatchesAllAndLoneStarMatchesNothing()
    {
        Assert.True( Search( Dsc, "" ) );
        Assert.True( Search( Tga, "" ) );
        // A lone "*" is not a valid regular expression, so Match catches the ArgumentException and
        // reports no match.
        Assert.False( Search( Dsc, "*" ) );
        Assert.False( Search( Rheo, "*" ) );
    }

    [Fact]
    public void DateFilterKeepsTheInclusiveDayRange()
    {
        // As the Dates setter makes the range for 10 to 12 March.
        DateTime start = new DateTime( 2026, 3, 10 );
        // End is one second before the following midnight, so the range covers three whole days
        // inclusively and leaves Tga out by one second.
        DateTime end = new DateTime( 2026, 3, 13 ).Subtract( new TimeSpan( 0, 0, 1 ) );
        string[] all = { "" };
        Assert.True( Dsc.Match( all, true, start, end ) );
        Assert.True( Rheo.Match( all, true, start, end ) );
        Assert.False( Tga.Match( all, true, start, end ) );
        Assert.True( Tga.Match( all, false, start, end ) );
    }
}
