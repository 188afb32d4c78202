namespace Core.Language.Interface.Language {
    public interface ILanguageLoader {
        /// <summary>
        ///     Gets the name of the currently selected culture.
        /// </summary>
        /// <value>
        ///     The name of the currently selected culture.
        /// </value>
        string SelectedCulture { get; }

        /// <summary>
        ///     Returns the language pack set by the user, else the default language pack.
        /// </summary>
        /// <param name="culture">Language code name</param>
        /// <returns>Selected language package</returns>
        LanguageTranslation LoadLanguage(string culture = "");
    }
}
