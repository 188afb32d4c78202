using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Responses
{
    public class ReadAllSourcesAuthorisationResponse : AuthorisationResponse
    {
        public ReadAllSourcesAuthorisationResponse(IEnumerable<ISourceDefinition> authorisedSources)
        {
            ValueGuard.ThrowIfNull(authorisedSources, nameof(authorisedSources));

            this.AuthorisedSources = authorisedSources;
        }

        public IEnumerable<ISourceDefinition> AuthorisedSources { get; }
    }
}
