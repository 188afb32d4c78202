/*
 * Makes Language settable by hiding the read-only getter; choices come from DefinedLanguages.
 */
namespace DisplayInfo {
    public interface IDisplayHasLanguage : IDisplayHasReadOnlyLanguage, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(IDisplayHasReadOnlyLanguage.DefinedLanguages))]
        new Language Language { get; set; }
    }
}
