// The source definition types as this client knows them: the wall server's values (sent as numbers), then the
// file-based content types that the client still names.
namespace Client.Cli.WebAPI.WallServer
{
    public enum SourceDefinitionType
    {
        NotSet = 0,
        ApplicationSourceDefinition = 1,
        ImageSourceDefinition = 2,
        MsWordSourceDefinition = 3,
        PdfSourceDefinition = 4,
        QuantSourceDefinition = 5,
        RemoteConnectionSourceDefinition = 6,
        RgbSourceDefinition = 7,
        StreamSourceDefinition = 8,
        VideoSourceDefinition = 9,
        WebSourceDefinition = 10,
        PowerPointDocumentContentAsPng = 11,
        PdfDocumentContentAsPng = 12,
        ImageContentFullDirectory = 13,
        ImageContentSlideshow = 14
    }
}
