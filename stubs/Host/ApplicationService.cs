// Stand-in for the host program's application service (the WPF Prism shell that loads the module is not rebuilt).
// It grants no Guardian right: Guardian is null.
using System;
using System.ComponentModel;
using CalroVex.MercuryCommonApplicationService;
using CalroVex.PublicInterfaces.Guardian;
using CalroVex.SystemWindowsForms;

namespace Host
{
    public class ApplicationService : IApplicationService
    {
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }

        public string UserPath => Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData );

        public object PluginDelegate => null;

        public IGuardian Guardian => null;

        public bool IsLoaderIdle => true;

        public void ShowHistoryPropertyWindow()
        {
        }

        public void PostTAMessageBox( string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon, string helpTopic )
        {
            Console.WriteLine( caption + ": " + text );
        }
    }
}
