using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Core.Language.Interface.Language;
using Shared.Branding.Infrastructure;
using System;

namespace Core.Language
{
    /// <summary>
    /// Provides the capability to initilaize language
    /// </summary>
    public interface ILanguageInitializer
    {
        /// <summary>
        /// Initializes the specified language.
        /// </summary>
        /// <param name="language">The language.</param>
        void Initialise(string language);
    }

    /// <summary>
    /// Initialize the language
    /// </summary>
    /// <seealso cref="T:Core.Language.ILanguageInitializer" />
    public class LanguageInitializer : ILanguageInitializer
    {
        #region [ Variables ]
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly ILanguageLoader languageLoader;
        private readonly IKernel container;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageInitializer" /> class.
        /// </summary>
        /// <param name="brandingBootstrapper">The branding bootstrapper.</param>
        /// <param name="languageLoader">The language loader.</param>
        /// <param name="container">The container.</param>
        public LanguageInitializer(IBrandingBootstrapper brandingBootstrapper, ILanguageLoader languageLoader, IKernel container)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.languageLoader = languageLoader;
            this.container = container;
        }

        /// <summary>
        /// Initializes the specified language.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <exception cref="InvalidOperationException">Error loading language</exception>
        /// <exception cref="System.InvalidOperationException">Error loading language</exception>
        public void Initialise(string language)
        {
            if (brandingBootstrapper.OEMStrings == null) { brandingBootstrapper.Initialise(false); }
            var translationModel = languageLoader.LoadLanguage(language);

            if (translationModel == null)
            { throw new InvalidOperationException("Error loading language"); }

            container.Register(Component.For<LanguageTranslation>().Instance(translationModel));
            LanguageExtension.TranslationProvider = container.Resolve<ITranslate>();
        }
    }
}
