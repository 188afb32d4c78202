/*
 * Describes one wall on a server and how to reach it over HTTP. It implements the connection-start
 * contract and raises PropertyChanged for WallName, State and IsManuallyAddedOrLegacy only when
 * their values change. The HTTP address is built on demand from ServerAddress and the string Port,
 * and each instance creates its own preview image model.
 */
namespace Client.Core.Interface.Models
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    using Client.Core.Interface.Enums;

    public class WallInformation : IConnectionInitialisationInformation, INotifyPropertyChanged
    {
        private bool isManuallyAddedOrLegacy;

        private ConnectionState state;

        private string serverName;

        private string wallName;

        public WallInformation()
        {
            // Created here so the image model is never null on a fresh instance; the entry also
            // starts flagged as manually added or legacy without firing PropertyChanged.
            this.WallPropertyImageViewModel = new WallPropertyImageViewModel();
            this.isManuallyAddedOrLegacy = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [XmlIgnore]
        public string ServerName
        {
            get
            {
                // Falls back to ServerAddress when no name is set, and because the property is
                // XmlIgnore, a deserialised entry reports its address as its name until a name is
                // assigned. The setter raises no notification.
                return !string.IsNullOrEmpty(this.serverName) ? this.serverName : this.ServerAddress;
            }

            set
            {
                this.serverName = value;
            }
        }

        public string Port { get; set; }

        public Guid WallId { get; set; }

        public string WallName
        {
            get
            {
                return this.wallName;
            }

            set
            {
                if (this.wallName == value)
                {
                    return;
                }

                this.wallName = value;
                this.OnPropertyChanged(nameof(this.WallName));
            }
        }

        public bool IsBlueprintwall { get; set; }

        public string ServerAddress { get; set; }

        public Uri Address
        {
            get
            {
                return new Uri($"http://{this.GetUriHost().Trim()}:{this.Port.Trim()}/");
            }
        }

        public ushort DesktopServerPort { get; set; }

        public bool TransportSecurityRequired { get; set; }

        public WallPropertyImageViewModel WallPropertyImageViewModel { get; set; }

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

        public DateTime LastUpdated { get; set; }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string GetUriHost()
        {
            // Uses the same localhost mapping as ServerConnectionInformation, compared
            // case-insensitively against the untrimmed address.
            return this.ServerAddress.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase) ? "localhost" : this.ServerAddress;
        }
    }
}
