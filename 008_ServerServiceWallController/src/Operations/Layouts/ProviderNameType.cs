using Server.Domain.Models.Sources.Definitions;

namespace Server.Service.WallController.Operations.Layouts
{
    /// <summary>
    /// The provider names that a layout source may be restored through.
    /// </summary>
    public static class ProviderNameType
    {
        public const string Web = WebSourceDefinition.Provider;
        public const string Vnc = VncSourceDefinition.Provider;
        public const string Sqx = SqxSourceDefinition.Provider;
        public const string Rgb = RgbSourceDefinition.Provider;
        public const string Quant = QuantSourceDefinition.Provider;
    }
}
