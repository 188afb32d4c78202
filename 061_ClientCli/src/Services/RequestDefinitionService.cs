/*
 * Reads CliOptionAttribute markers from the public properties of request definitions by
 * reflection. One method picks the options that apply to a given definition instance. The other
 * searches every definition in the repository for an option by its switch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Client.Cli.Attributes;
using Client.Cli.Definitions;
using Client.Cli.Repository;

namespace Client.Cli.Services
{
    public class RequestDefinitionService : IRequestDefinitionService
    {
        private readonly IRequestDefinitionRepository requestDefinitionRepository;

        public RequestDefinitionService(IRequestDefinitionRepository requestDefinitionRepository)
        {
            this.requestDefinitionRepository = requestDefinitionRepository;
        }

        public List<CliOptionAttribute> GetListOfMandatoryAttributesForDefinition(IRequestDefinition definition)
        {
            List<CliOptionAttribute> ret = new List<CliOptionAttribute>();
            foreach (var info in definition.GetType()
                                           .GetProperties()
                                           .ToList())
            {
                // Properties without a CliOptionAttribute are skipped, and only the first
                // attribute on a property is used.
                if (info.GetCustomAttributes(typeof(CliOptionAttribute), false) is CliOptionAttribute[] attributes && attributes.Any())
                {
                    string? propertyValue = info.GetValue(definition) as string;
                    // Keeps each required option, and keeps an optional one only when its value is
                    // a non-empty string; an optional property holding "" or a non-string value
                    // gives null here and is left out.
                    if (!attributes[0].Optional || (attributes[0].Optional && !string.IsNullOrEmpty(propertyValue)))
                    {
                        ret.Add(attributes[0]);
                    }
                }
            }

            return ret;
        }

        public CliOptionAttribute? GetAttributeByCommandSwitch(string shortSwitch, string longSwitch)
        {
            // Definitions and properties are walked in repository and reflection order, and the
            // first attribute whose short or long switch matches, ignoring case, is returned, so
            // either switch alone is enough.
            foreach (var definition in requestDefinitionRepository.Items)
            {
                foreach (var info in definition.GetType()
                                               .GetProperties()
                                               .ToList())
                {
                    var attributes = info.GetCustomAttributes(typeof(CliOptionAttribute), false);
                    if (attributes.Any())
                    {
                        if (attributes[0] is CliOptionAttribute attribute)
                        {
                            if (attribute.ShortSwitch.Equals(shortSwitch, System.StringComparison.InvariantCultureIgnoreCase) ||
                                attribute.LongSwitch.Equals(longSwitch, System.StringComparison.InvariantCultureIgnoreCase))
                            {
                                return attribute;
                            }
                        }
                    }
                }
            }

            // No definition declares a matching switch.
            return null;
        }
    }
}
