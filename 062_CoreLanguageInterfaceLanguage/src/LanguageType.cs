/*
 * Kinds of text; Element, Application and Error match the sections of LanguageTranslation.
 */
namespace Core.Language.Interface.Language {
    public enum LanguageType {
        Element,
        Application,
        Error,
        NotSet,
        Best,
        Static,
        OSL,
        English
    }
}
