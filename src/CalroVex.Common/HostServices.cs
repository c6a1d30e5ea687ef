/*
 * Declares the contracts that the host's container fills in. These cover an application service
 * (user folder, plugin object, Guardian access checks, loader state and a message box), an empty
 * notification contract, instrument connection and run status, Guardian's user rights, and the
 * message box enums. Only interfaces, one Guid constant and two one-value enums appear here, so
 * their behaviour comes from whatever class the container maps each one to.
 */
using System;
using System.ComponentModel;
using CalroVex.PublicInterfaces.Guardian;
using CalroVex.SystemWindowsForms;

// The host program's services, handed in by its container.
namespace CalroVex.MercuryCommonApplicationService
{
    public interface IApplicationService : INotifyPropertyChanged
    {
        string UserPath { get; }
        object PluginDelegate { get; }
        IGuardian Guardian { get; }
        bool IsLoaderIdle { get; }
        void ShowHistoryPropertyWindow();
        void PostTAMessageBox( string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon, string helpTopic );
    }
}

namespace CalroVex.MercuryCommonNotificationService
{
    public interface INotificationService
    {
    }
}

namespace CalroVex.InstrumentSupport
{
    public interface ICortex
    {
        object Model { get; }
    }

    public interface IMercuryInstrument
    {
        bool IsConnected { get; }
        bool IsRunning { get; }
        string GetInstrumentType { get; }
        ICortex Cortex { get; }
    }
}

namespace CalroVex.PublicInterfaces.Guardian
{
    // Guardian checks a user's access rights.
    public static class SettingConstants
    {
        /// <summary>
        /// A fixed id passed to IUser.IsEnabled to ask whether the current user has this setting
        /// enabled.
        /// </summary>
        public static readonly Guid CopyProcedureFromDataFileSettingGuid = new Guid( "6f1c2a5e-3b7d-4e8a-9c41-2d5b8e7f0a13" );
    }

    public interface IUser
    {
        bool IsEnabled( Guid setting );
    }

    public interface IGuardian
    {
        IUser CurrentUser { get; }
    }
}

namespace CalroVex.SystemWindowsForms
{
    public enum MessageBoxButtons
    {
        OK
    }

    public enum MessageBoxIcon
    {
        Warning
    }
}
