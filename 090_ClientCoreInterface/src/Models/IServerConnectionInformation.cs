/*
 * Declares the change-notifying view of one known server: its name, editable address and port, the
 * derived desktop address, its connectable walls and their count, plus the favourite,
 * version-match and web UI flags and a diagnostic port.
 */
namespace Client.Core.Interface.Models
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface IServerConnectionInformation
    {
        event PropertyChangedEventHandler PropertyChanged;

        string ServerName { get; }

        string ServerAddress { get; set; }

        Uri DesktopServerAddress { get; }

        bool TransportSecurityRequired { get; }

        int NumberOfWalls { get; }

        ushort ServerPort { get; set; }

        ObservableCollection<WallInformation> ConnectableWalls { get; }

        bool IsFavourited { get; set; }

        bool IsVersionMatch { get; set; }

        bool IsWebUiSupported { get; set; }

        ushort DiagnosticSuitePort { get; set; }

        string VersionStringComparison { get; set; }
    }
}
