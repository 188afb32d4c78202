namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Quant sources to and from their definitions.
    /// </summary>
    internal interface IQuantSourceTranslator : ISourceTranslator
    {
    }
}
