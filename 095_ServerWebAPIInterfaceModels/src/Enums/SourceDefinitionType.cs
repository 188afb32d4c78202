/*
 * Lists the kinds of source definition, and most members carry a ProviderName. The Application,
 * RemoteConnection, Stream and Web members use the same provider strings as the matching
 * NewSourceType members.
 */
using Server.WebAPI.Interface.Attributes;

namespace Server.WebAPI.Interface.Models.Enums
{
    public enum SourceDefinitionType
    {
        /// <summary>
        /// NotSet is 0 and carries no ProviderName, so looking up the attribute on a default value
        /// finds none.
        /// </summary>
        NotSet,
        [ProviderName("ApplicationProvider")]
        ApplicationSourceDefinition,
        [ProviderName("ImageProvider")]
        ImageSourceDefinition,
        [ProviderName("MsWordProvider")]
        MsWordSourceDefinition,
        [ProviderName("PdfProvider")]
        PdfSourceDefinition,
        [ProviderName("QuantProvider")]
        QuantSourceDefinition,
        [ProviderName("DpVncProvider")]
        RemoteConnectionSourceDefinition,
        [ProviderName("RgbProvider")]
        RgbSourceDefinition,
        [ProviderName("SqxProvider")]
        StreamSourceDefinition,
        [ProviderName("AccProvider")]
        VideoSourceDefinition,
        [ProviderName("WebProvider")]
        WebSourceDefinition,
        /// <summary>
        /// Generic, like NotSet, has no ProviderName attribute.
        /// </summary>
        Generic
    }
}
