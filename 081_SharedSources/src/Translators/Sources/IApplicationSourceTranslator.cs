namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Application sources to and from their definitions.
    /// </summary>
    internal interface IApplicationSourceTranslator : ISourceTranslator
    {
    }
}
