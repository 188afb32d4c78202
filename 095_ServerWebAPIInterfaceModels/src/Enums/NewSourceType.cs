/*
 * Lists the four kinds of source a client can add, and each carries a ProviderName attribute
 * naming a provider.
 */
using Server.WebAPI.Interface.Attributes;

namespace Server.WebAPI.Interface.Models.Enums
{
    public enum NewSourceType
    {
        [ProviderName("ApplicationProvider")]
        Application,
        [ProviderName("DpVncProvider")]
        RemoteConnection,
        [ProviderName("SqxProvider")]
        Stream,
        [ProviderName("WebProvider")]
        Web
    }
}
