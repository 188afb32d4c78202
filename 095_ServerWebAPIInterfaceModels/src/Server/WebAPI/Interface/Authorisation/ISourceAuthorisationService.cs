/*
 * Declares source authorisation. It covers filtering source definitions for a user principal and
 * checks for adding by provider name, deleting a definition and manipulating a display region. It
 * also covers creating a security entity for a definition and a boolean query on editing source
 * properties for a provider.
 */
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Authorisation
{
    public interface ISourceAuthorisationService
    {
        IEnumerable<ISourceDefinition> ApplySourceDefinitionsSecurityFilter(string userPrincipalName, IEnumerable<ISourceDefinition> sourceDefinitions);

        void AuthoriseAddSourceDefinition(string providerName);

        void AuthoriseDeleteSourceDefinition(ISourceDefinition sourceDefinition);

        void AuthoriseManipulateDisplayRegion(IDisplayRegion displayRegion);

        void CreateSecurityEntityForSourceDefinition(ISourceDefinition sourceDefinition);

        bool UserCanEditSourcePropertiesForProvider(string providerName);
    }
}
