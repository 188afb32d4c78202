/*
 * Creates a SourcePropertiesFactory for a provider from either a source definition or a source
 * instance, returning a new factory on each call.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Provider.Utility;

public class SourcePropertiesFactoryWrapper : ISourcePropertiesFactoryWrapper
{
    public ISourcePropertiesFactory CreateFactory(string providerName, ISourceDefinition sourceDefinition)
     => new SourcePropertiesFactory(providerName, sourceDefinition);

    public ISourcePropertiesFactory CreateFactory(string providerName, ISourceInstance sourceInstance)
     => new SourcePropertiesFactory(providerName, sourceInstance);
}
