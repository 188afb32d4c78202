/*
 * Error entries reuse the name attribute and Text list of LanguageElement unchanged.
 */
namespace Core.Language.Interface.Language {
    public sealed class LanguageError : LanguageElement { }
}
