namespace Server.WebAPI.Interface.Models.Enums
{
    /// <summary>
    /// The names under which the source providers are known to the Web API (<see cref="ProviderDto.ProviderName"/>).
    /// </summary>
    public enum SourceProviderType
    {
        ApplicationProvider,
        ImageProvider,
        MsWordProvider,
        PdfProvider,
        QuantProvider,
        DpVncProvider,
        RgbProvider,
        SqxProvider,
        AccProvider,
        WebProvider
    }
}
