// Stand-in for Infragistics' DateCollection (the dates selected in its calendar), which no registry here serves.
using System;
using System.Collections.ObjectModel;

namespace Infragistics.Collections
{
    public class DateCollection : Collection<DateTime>
    {
    }
}
