/*
 * Serializable request for a web page source. ToSourceDefinition builds a WebSourceDefinition with
 * a fresh id, taking its Uri from SiteAddress and copying the read-only flag.
 * DeleteOnLastWindowClose selects a Transient lifetime, otherwise Global.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using Enums;
    using Definitions;

    [Serializable]
    public class WebSourceInitialiser : SourceInitialiser, IWebSourceInitialiser
    {
        public override string ProviderName => "WebProvider";

        public Uri SiteAddress { get; set; }

        public override ISourceDefinition ToSourceDefinition(Guid wallId)
        {
            var webSourceDefinition = new WebSourceDefinition(Guid.NewGuid(), Name, wallId)
                                      {
                                          Uri = SiteAddress,
                                          IsReadOnly = IsReadOnly,
                                          Lifetime = DeleteOnLastWindowClose
                                                         ? SourceDefinitionLifetime.Transient
                                                         : SourceDefinitionLifetime.Global
                                      };

            return webSourceDefinition;
        }
    }
}
