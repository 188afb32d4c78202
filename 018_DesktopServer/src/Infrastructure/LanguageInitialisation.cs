/*
 * Chooses the UI language, loads its translation and makes it available for lookups. The language
 * comes from the Language key in appSettings when that key is configured, and otherwise from the
 * current culture's parent name. The loaded LanguageTranslation is registered in the Windsor
 * kernel, and the ITranslate then resolved becomes LanguageExtension's static TranslationProvider.
 */
using System;
using System.Globalization;

using Castle.MicroKernel;
using Castle.MicroKernel.Registration;

using Core.Language.Interface.Language;
using Core.Utility.Interfaces;

using DesktopServer.Infrastructure.Interfaces;

using Shared.Branding.Infrastructure;

namespace DesktopServer.Infrastructure
{
    public class LanguageInitialisation : ILanguageInitialisation
    {
        private const string LanguageConfigKeyName = "Language";
        private const string AppSettingsSectionName = "appSettings";

        private readonly ILanguageLoader languageLoader;
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IConfig config;
        private readonly IKernel container;

        public LanguageInitialisation(ILanguageLoader languageLoader, IBrandingBootstrapper brandingBootstrapper, IConfig config, IKernel container)
        {
            this.languageLoader = languageLoader;
            this.brandingBootstrapper = brandingBootstrapper;
            this.config = config;
            this.container = container;
        }

        public void Initialise()
        {
            brandingBootstrapper.Initialise(false);

            // GetConfigLanguage returns null only when the key is absent, and that is the only
            // case that falls back to the culture.
            string language = GetConfigLanguage() ?? GetCurrentCultureLanguage();

            LanguageTranslation languageTranslation = languageLoader.LoadLanguage(language);

            // A null result from the loader becomes an InvalidOperationException, so neither the
            // registration nor the provider assignment happens.
            if (languageTranslation == null)
            {
                throw new InvalidOperationException("Error loading language");
            }

            // Registration comes before the Resolve below, so a resolved ITranslate that needs a
            // LanguageTranslation can receive this instance.
            container.Register(Component.For<LanguageTranslation>().Instance(languageTranslation));

            LanguageExtension.TranslationProvider = container.Resolve<ITranslate>();
        }

        private string GetConfigLanguage()
        {
            // A configured but empty value is still returned as is; only an absent key yields
            // null.
            string configLanguage = config.GetSetting(AppSettingsSectionName, LanguageConfigKeyName, string.Empty, out bool isConfigured);

            if (!isConfigured)
            {
                return null;
            }

            return configLanguage;
        }

        private string GetCurrentCultureLanguage()
        {
            CultureInfo cultureInfo = CultureInfo.CurrentCulture;

            // E.g. for zh-TW the parent's English name begins with "Chinese (Traditional)", which
            // maps to ChineseTraditional; for en-GB the parent is en, which gives "English".
            if (cultureInfo.Parent.EnglishName.StartsWith("Chinese (Traditional)"))
            {
                return "ChineseTraditional";
            }

            return cultureInfo.Parent.EnglishName;
        }
    }
}
