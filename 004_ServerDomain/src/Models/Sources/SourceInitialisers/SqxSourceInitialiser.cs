/*
 * Serializable request to create an SQX stream source, carrying addresses, credentials, transport
 * and further stream settings.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using Enums;
    using Definitions;

    [Serializable]
    public class SqxSourceInitialiser : SourceInitialiser, ISqxSourceInitialiser
    {
        public override string ProviderName => "SqxProvider";

        public Uri SiteAddress { get; set; }

        public Uri OnDemandAddress { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public NetworkTransportProtocol TransportProtocol { get; set; }

        public string AesKey { get; set; }

        public int Jitter { get; set; }

        public int Caching { get; set; }

        /// <summary>
        /// Creates a definition with a fresh id, mapping SiteAddress to Uri and OnDemandAddress to
        /// OnDemandUri. Username, Password and TransportProtocol go through setters that flag
        /// RequiresReload. DeleteOnLastWindowClose selects a Transient lifetime, otherwise Global.
        /// </summary>
        public override ISourceDefinition ToSourceDefinition(Guid wallId)
        {
            var sqxSourceDefinition =
                new SqxSourceDefinition(Guid.NewGuid(), Name, wallId)
                {
                    Uri = SiteAddress,
                    OnDemandUri = OnDemandAddress,
                    Username = Username,
                    Password = Password,
                    TransportProtocol = TransportProtocol,
                    IsReadOnly = IsReadOnly,
                    Lifetime = DeleteOnLastWindowClose
                                   ? SourceDefinitionLifetime.Transient
                                   : SourceDefinitionLifetime.Global
                };

            return sqxSourceDefinition;
        }
    }
}
