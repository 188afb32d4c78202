namespace Server.Domain.Models.GlobalConfig
{
    /// <summary>
    /// Represents the source of the configuration.
    /// </summary>
    public class GlobalMediaConfig : IGlobalMediaConfig
    {
        public string GlobalSourceLibraryPath { get; set; }
    }
}
