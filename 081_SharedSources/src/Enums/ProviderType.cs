/*
 * Lists the provider kinds a source can belong to. The members keep implicit integer values,
 * starting at zero, in declaration order.
 */
namespace Shared.Sources.Enums
{
    public enum ProviderType
    {
        AccProvider,
        ApplicationProvider,
        ImageProvider,
        MsWordProvider,
        PdfProvider,
        QuantProvider,
        RgbProvider,
        SqxProvider,
        VncProvider,
        WebProvider,
        Layout,
        RemoteDesktop,
        VisionStreaming,
        Html
    }
}
