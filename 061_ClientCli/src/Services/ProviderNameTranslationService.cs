/*
 * Translates between three ways of naming a content source: the SourceDefinitionType enum, short
 * display names such as Capture or Web, and server provider identifiers such as rgbprovider. The
 * enum-to-name methods produce the display names. ToSourceDefinitionType accepts either a display
 * name or a provider identifier. ToProviderName for a ProviderDto turns a provider identifier
 * straight into a display name. For example, "RGBProvider" maps to RgbSourceDefinition, which maps
 * back to "Capture".
 */
namespace Client.Cli.Services
{
    using System;
    using Client.Cli.WebAPI.WallServer;
    using ProviderDto = Server.WebAPI.Interface.Models.ProviderDto;

    public class ProviderNameTranslationService : IProviderNameTranslationService
    {
        /// <summary>
        /// Returns the same display name as ToProviderName(SourceDefinitionType) for every listed
        /// type. Any other value, NotSet included, gives an empty string.
        /// </summary>
        public string ConvertDefinitionTypeToString(SourceDefinitionType definitionType)
        {
            switch (definitionType)
            {
                case SourceDefinitionType.RgbSourceDefinition:
                    return "Capture".ToString();
                case SourceDefinitionType.StreamSourceDefinition:
                    return "IpDecode".ToString();
                case SourceDefinitionType.VideoSourceDefinition:
                    return "Video".ToString();
                case SourceDefinitionType.WebSourceDefinition:
                    return "Web".ToString();
                case SourceDefinitionType.QuantSourceDefinition:
                    return "Quant".ToString();
                case SourceDefinitionType.PdfSourceDefinition:
                    return "Pdf".ToString();
                case SourceDefinitionType.ImageSourceDefinition:
                    return "Image".ToString();
                case SourceDefinitionType.ApplicationSourceDefinition:
                    return "Application".ToString();
                case SourceDefinitionType.MsWordSourceDefinition:
                    return "Word".ToString();
                case SourceDefinitionType.RemoteConnectionSourceDefinition:
                    return "Remote".ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each display name and provider identifier is unique, so the order of the checks does not
        /// change the result. A null provider throws, because Equals is called on it.
        /// </summary>
        public SourceDefinitionType ToSourceDefinitionType(string provider)
        {
            // Matching ignores case using the current culture, so "CAPTURE" and "RgbProvider" both
            // resolve to RgbSourceDefinition.
            if (provider.Equals("Capture", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("rgbprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.RgbSourceDefinition;
            }

            if (provider.Equals("IpDecode", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("sqxprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.StreamSourceDefinition;
            }

            if (provider.Equals("Video", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("accprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.VideoSourceDefinition;
            }

            if (provider.Equals("Web", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("webprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.WebSourceDefinition;
            }

            if (provider.Equals("Image", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("imageprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.ImageSourceDefinition;
            }

            if (provider.Equals("Pdf", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("pdfprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.PdfSourceDefinition;
            }

            if (provider.Equals("Remote", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("dpvncprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.RemoteConnectionSourceDefinition;
            }

            if (provider.Equals("Quant", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("quantprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.QuantSourceDefinition;
            }

            if (provider.Equals("Application", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("applicationprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.ApplicationSourceDefinition;
            }

            if (provider.Equals("Word", StringComparison.CurrentCultureIgnoreCase) || provider.Equals("mswordprovider", StringComparison.CurrentCultureIgnoreCase))
            {
                return SourceDefinitionType.MsWordSourceDefinition;
            }

            // Any name that matches no pair, including an empty string, gives NotSet instead of
            // throwing.
            return SourceDefinitionType.NotSet;
        }

        /// <summary>
        /// Unlike ToSourceDefinitionType, this direction only yields display names; provider
        /// identifiers are never returned.
        /// </summary>
        public string ToProviderName(SourceDefinitionType provider)
        {
            switch (provider)
            {
                case SourceDefinitionType.RgbSourceDefinition:
                    return "Capture";
                case SourceDefinitionType.StreamSourceDefinition:
                    return "IpDecode";
                case SourceDefinitionType.VideoSourceDefinition:
                    return "Video";
                case SourceDefinitionType.WebSourceDefinition:
                    return "Web";
                case SourceDefinitionType.QuantSourceDefinition:
                    return "Quant";
                case SourceDefinitionType.PdfSourceDefinition:
                    return "Pdf";
                case SourceDefinitionType.ImageSourceDefinition:
                    return "Image";
                case SourceDefinitionType.ApplicationSourceDefinition:
                    return "Application";
                case SourceDefinitionType.MsWordSourceDefinition:
                    return "Word";
                case SourceDefinitionType.RemoteConnectionSourceDefinition:
                    return "Remote";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Works on the server's provider identifier. It throws if ProviderName is null, because
        /// ToLower is called on it.
        /// </summary>
        public string ToProviderName(ProviderDto provider)
        {
            // ToLower uses the current culture, and the case labels are all lower case, so an
            // identifier in any case such as "SqxProvider" reaches the "sqxprovider" label.
            switch (provider.ProviderName.ToLower())
            {
                case "rgbprovider":
                    return "Capture";
                case "sqxprovider":
                    return "IpDecode";
                case "accprovider":
                    return "Video";
                case "webprovider":
                    return "Web";
                case "quantprovider":
                    return "Quant";
                case "pdfprovider":
                    return "Pdf";
                case "imageprovider":
                    return "Image";
                case "applicationprovider":
                    return "Application";
                case "mswordprovider":
                    return "Word";
                case "dpvncprovider":
                    return "Remote";
                default:
                    // An unknown identifier is returned exactly as the server sent it, not
                    // lowercased. Unlike the enum overload, this one does not return an empty
                    // string.
                    return provider.ProviderName;
            }
        }
    }
}
