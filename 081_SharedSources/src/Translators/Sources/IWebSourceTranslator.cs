namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Web sources to and from their definitions.
    /// </summary>
    internal interface IWebSourceTranslator : ISourceTranslator
    {
    }
}
