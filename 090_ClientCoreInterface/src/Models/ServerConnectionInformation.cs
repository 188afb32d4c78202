/*
 * Describes one known server for binding and XML serialization, identified by name, address and
 * port, with its walls in an observable collection and a net.tcp address built on demand. Most
 * settable members raise PropertyChanged, some only when the value actually changes, while
 * LastUpdated and the derived address are excluded from XML. Equality and hashing use only name,
 * address and port, so two entries for the same endpoint compare equal even when their walls or
 * flags differ.
 */
namespace Client.Core.Interface.Models
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    using Client.Core.Interface.Enums;

    using JetBrains.Annotations;

    public class ServerConnectionInformation : IServerConnectionInformation, INotifyPropertyChanged
    {
        private ConnectionState state;

        private bool isManuallyAddedOrLegacy;

        private bool isVersionMatch;

        private string versionStringComparsion;

        private bool isWebUiSupported;

        private string serverName;

        private string serverAddress;

        public ServerConnectionInformation()
        {
            this.ConnectableWalls = new ObservableCollection<WallInformation>();
            // Defaults are written to the fields, so no PropertyChanged fires during construction;
            // a new entry starts as version-matched and as manually added or legacy.
            this.isVersionMatch = true;
            this.isManuallyAddedOrLegacy = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool TransportSecurityRequired { get; set; }

        [XmlIgnore]
        public Uri DesktopServerAddress
        {
            get
            {
                return new Uri($@"net.tcp://{this.GetUriHost()}:{this.ServerPort}/");
            }
        }

        public ushort DiagnosticSuitePort { get; set; }

        public string ServerName
        {
            get
            {
                return this.serverName;
            }

            set
            {
                // Equal values return early, so listeners see only real changes; ServerAddress,
                // State and IsManuallyAddedOrLegacy use the same guard.
                if (this.serverName == value)
                {
                    return;
                }

                this.serverName = value;
                this.OnPropertyChanged(nameof(this.ServerName));
            }
        }

        public string ServerAddress
        {
            get
            {
                return this.serverAddress;
            }

            set
            {
                if (this.serverAddress == value)
                {
                    return;
                }

                this.serverAddress = value;
                this.OnPropertyChanged(nameof(this.ServerAddress));
            }
        }

        public ushort ServerPort { get; set; }

        public string ServerApplicationVersion { get; set; }

        public int NumberOfWalls
        {
            get
            {
                // Reads the live Count of ConnectableWalls, and no PropertyChanged is raised for
                // this property when walls are added or removed.
                return this.ConnectableWalls.Count;
            }
        }

        public bool IsFavourited { get; set; }

        public bool IsVersionMatch
        {
            get
            {
                return this.isVersionMatch;
            }

            set
            {
                // Unlike ServerName, this setter has no equality guard, so assigning the same
                // value still notifies; IsWebUiSupported and VersionStringComparison behave the
                // same way.
                this.isVersionMatch = value;
                this.OnPropertyChanged(nameof(this.IsVersionMatch));
            }
        }

        public bool IsWebUiSupported
        {
            get
            {
                return this.isWebUiSupported;
            }

            set
            {
                this.isWebUiSupported = value;
                this.OnPropertyChanged(nameof(this.IsWebUiSupported));
            }
        }

        public string VersionStringComparison
        {
            get
            {
                return this.versionStringComparsion;
            }

            set
            {
                this.versionStringComparsion = value;
                this.OnPropertyChanged(nameof(this.VersionStringComparison));
            }
        }

        public ObservableCollection<WallInformation> ConnectableWalls { get; }

        public ConnectionState State
        {
            get
            {
                return this.state;
            }

            set
            {
                if (this.state == value)
                {
                    return;
                }

                this.state = value;
                this.OnPropertyChanged(nameof(this.State));
            }
        }

        public bool IsManuallyAddedOrLegacy
        {
            get
            {
                return this.isManuallyAddedOrLegacy;
            }

            set
            {
                if (this.isManuallyAddedOrLegacy == value)
                {
                    return;
                }

                this.isManuallyAddedOrLegacy = value;
                this.OnPropertyChanged(nameof(this.IsManuallyAddedOrLegacy));
            }
        }

        [XmlIgnore]
        public DateTime LastUpdated { get; set; }

        public override bool Equals([CanBeNull] object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is ServerConnectionInformation other))
            {
                return false;
            }

            // The string comparisons here are ordinal and case-sensitive, so "Srv1" and "srv1"
            // count as different servers, unlike the case-insensitive check in GetUriHost.
            return other.ServerAddress == this.ServerAddress && other.ServerName == this.ServerName && other.ServerPort == this.ServerPort;
        }

        public override int GetHashCode()
        {
            // Combines the same three fields that Equals compares, so equal entries get equal
            // hashes; null strings count as 0, and the factor 397 spreads bits between the fields.
            var hashCode = this.ServerName != null ? this.ServerName.GetHashCode() : 0;
            hashCode = (hashCode * 397) ^ (this.ServerAddress != null ? this.ServerAddress.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ this.ServerPort.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Callers pass the name explicitly with nameof; CallerMemberName fills it in only when it
        /// is omitted.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string GetUriHost()
        {
            // Maps this machine's own name to localhost, ignoring case; any other address,
            // including IP addresses, passes through unchanged.
            return this.ServerAddress.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase) ? "localhost" : this.ServerAddress;
        }
    }
}
