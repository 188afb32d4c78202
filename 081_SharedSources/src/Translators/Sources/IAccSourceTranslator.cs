namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Acc sources to and from their definitions.
    /// </summary>
    internal interface IAccSourceTranslator : ISourceTranslator
    {
    }
}
