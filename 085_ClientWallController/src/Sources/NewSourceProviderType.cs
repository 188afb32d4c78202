/*
 * Immutable description of one provider offered in the add-source popup: its server name, mapped
 * source definition type and translated label.
 */
namespace Client.WallController.Sources
{
    public class NewSourceProviderType
    {
        public NewSourceProviderType(string providerName, string sourceDefinitionType, string displayName)
        {
            ProviderName = providerName;
            SourceDefinitionType = sourceDefinitionType;
            DisplayName = displayName;
        }

        public string DisplayName { get; }

        public string ProviderName { get; }

        public string SourceDefinitionType { get; }
    }
}
