/*
 * Reports the current language, and its ValueSource names DefinedLanguages as the list it can
 * take.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyLanguage : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(DefinedLanguages))]
        Language Language { get; }
        IReadOnlyList<Language> DefinedLanguages { get; }
    }
}
