using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests
{
    public class ReadAllSourcesAuthorisationRequest : SourceAuthorisationRequest
    {
        public ReadAllSourcesAuthorisationRequest(string userPrincipalName, IEnumerable<ISourceDefinition> sourcesToAuthorise)
            : base(SourceActivity.View, userPrincipalName)
        {
            ValueGuard.ThrowIfNull(sourcesToAuthorise, nameof(sourcesToAuthorise));

            this.SourcesToAuthorise = sourcesToAuthorise;
        }

        public IEnumerable<ISourceDefinition> SourcesToAuthorise { get; }
    }
}
