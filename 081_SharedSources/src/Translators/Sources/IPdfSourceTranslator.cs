namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Pdf sources to and from their definitions.
    /// </summary>
    internal interface IPdfSourceTranslator : ISourceTranslator
    {
    }
}
