/*
 * Declares lookups of CLI option attributes: the mandatory ones for a given request definition,
 * and one matched from a short and long switch pair.
 */
using Client.Cli.Attributes;
using Client.Cli.Definitions;
using System.Collections.Generic;

namespace Client.Cli.Services
{
    public interface IRequestDefinitionService
    {
        List<CliOptionAttribute> GetListOfMandatoryAttributesForDefinition(IRequestDefinition definition);
        CliOptionAttribute GetAttributeByCommandSwitch(string shortSwitch, string longSwitch);
    }
}
