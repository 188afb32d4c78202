namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates Vnc sources to and from their definitions.
    /// </summary>
    internal interface IVncSourceTranslator : ISourceTranslator
    {
    }
}
