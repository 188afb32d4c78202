/*
 * Maps the language loader's SelectedCulture, an English display name, to a .NET CultureInfo by
 * matching CultureInfo.EnglishName across all cultures. Both public methods share a cache of the
 * last selected culture, culture name and CultureInfo, reused while the loader's SelectedCulture
 * stays the same; a successful lookup in either method refreshes all three fields. When no culture
 * matches, en-GB is returned without caching, so the search repeats on the next call.
 */
using Core.Language.Interface.Language;
using System.Globalization;
using System.Linq;

namespace Core.Language
{
    public class SelectedCultureService : ISelectedCultureService
    {
        private readonly ILanguageLoader languageLoader;

        private string previousSelectedCulture;
        private string previousLanguageName;
        private CultureInfo previousCultureInfo;

        /// <summary>
        /// Returned as the culture name, or resolved into a CultureInfo, whenever the lookup fails.
        /// </summary>
        private static readonly string DefaultCultureInfoName = "en-GB";

        public SelectedCultureService(ILanguageLoader languageLoader)
        {
            this.languageLoader = languageLoader;
        }


        public string GetCultureInfoName()
        {
            if (previousLanguageName != null)
            {
                // A hit needs the same string as before; the cache stores the name after the
                // empty-to-default substitution, so while SelectedCulture is null or empty this
                // comparison fails and the search runs again.
                if (previousSelectedCulture?.Equals(languageLoader?.SelectedCulture) == true)
                {
                    return previousLanguageName;
                }
            }

            var selectedCulture = languageLoader?.SelectedCulture;

            // This fallback goes through the same exact EnglishName search; if no culture carries
            // that name, the en-GB default is returned.
            if (string.IsNullOrEmpty(selectedCulture))
            {
                // when SelectedCulture or languageLoader is null or empty then default to en-GB
                selectedCulture = "English - United Kingdom";
            }

            if (!TryGetCultureInfoFromLanguage(selectedCulture, out CultureInfo cultureInfo))
            { return DefaultCultureInfoName; }

            // All three fields are set together so that GetCultureInfo can reuse this result
            // without searching again.
            previousSelectedCulture = selectedCulture;
            previousLanguageName = cultureInfo?.Name ?? DefaultCultureInfoName;
            previousCultureInfo = cultureInfo;

            return previousLanguageName;
        }

        public CultureInfo GetCultureInfo()
        {
            if (previousCultureInfo != null)
            {
                if (previousSelectedCulture?.Equals(languageLoader?.SelectedCulture) == true)
                {
                    return previousCultureInfo;
                }
            }

            var selectedCulture = languageLoader?.SelectedCulture;

            if (string.IsNullOrEmpty(selectedCulture))
            {
                // when SelectedCulture or languageLoader is null or empty then default to en-GB
                selectedCulture = "English - United Kingdom";
            }


            // A failed lookup returns en-GB but leaves the cache unchanged, so a later call
            // searches again.
            if (!TryGetCultureInfoFromLanguage(selectedCulture, out CultureInfo cultureInfo))
            { return CultureInfo.GetCultureInfo(DefaultCultureInfoName); }

            previousSelectedCulture = selectedCulture;
            previousCultureInfo = cultureInfo;
            previousLanguageName = cultureInfo.Name;

            return cultureInfo;
        }

        /// <summary>
        /// False both when no culture has that English name and when CultureNotFoundException is
        /// raised; only the exception path puts en-GB into the out value, the no-match path leaves
        /// it null.
        /// </summary>
        private bool TryGetCultureInfoFromLanguage(string language, out CultureInfo cultureInfo)
        {
            try
            {
                cultureInfo = GetCultureInfo(language);
                return cultureInfo != null;
            }
            catch (CultureNotFoundException)
            {
                cultureInfo = CultureInfo.GetCultureInfo(DefaultCultureInfoName);
                return false;
            }
        }

        private static CultureInfo GetCultureInfo(string englishName)
        {
            var info = CultureInfo.GetCultures(CultureTypes.AllCultures);
            // Exact, case-sensitive comparison against EnglishName, which depends on the runtime's
            // culture data; for example "English" matches only a culture whose EnglishName is
            // exactly "English".
            var cultureInfo = info.FirstOrDefault(i => i.EnglishName == englishName);
            return cultureInfo;
        }
    }
}
