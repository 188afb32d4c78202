namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Rgb sources to and from their definitions.
    /// </summary>
    internal interface IRgbSourceTranslator : ISourceTranslator
    {
    }
}
