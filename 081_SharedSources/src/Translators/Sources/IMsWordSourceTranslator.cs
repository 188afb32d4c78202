namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates MsWord sources to and from their definitions.
    /// </summary>
    internal interface IMsWordSourceTranslator : ISourceTranslator
    {
    }
}
