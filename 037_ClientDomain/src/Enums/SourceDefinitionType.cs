namespace Client.Domain.Enums
{
    /// <summary>
    /// Enum List of Source Definitions Types which match up with
    /// <see cref="Client.Domain.Sources.Interfaces.ISourceDefinition" /> 
    /// </summary>
    /// <seealso cref="System.Enum" />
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
        SoftwareVideo = 11,
        SQ_D_Source = 12,
        Rss = 13,
        Component = 14,
        Imported = 15
    }
}
