namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Image sources to and from their definitions.
    /// </summary>
    internal interface IImageSourceTranslator : ISourceTranslator
    {
    }
}
