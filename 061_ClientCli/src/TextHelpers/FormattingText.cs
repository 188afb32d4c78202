/*
 * Keeps fixed help-output labels as constants: three table headings and three key prefixes, each
 * prefix ending in an equals sign.
 */
namespace Client.Cli.TextHelpers
{
    public class FormattingText
    {

        public const string ExitCodesTableHeader = "Exit Codes";
        public const string NameTableHeader = "Name";
        public const string DescriptionTableHeader = "Description";
        public const string AliasFormattedString = "Alias=";
        public const string InputFormattedString = "Input=";
        public const string ProviderFormattedString = "Provider=";

    }
}
