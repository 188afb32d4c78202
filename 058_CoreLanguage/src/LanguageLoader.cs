using Core.Language.Interface.Language;
using Core.Language.Internal;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Shared.Branding.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Core.Language
{
    public class LanguageLoader : ILanguageLoader
    {     
        #region ---[ Variable declaration ]---
        private readonly IConfig config;
        private readonly IFileHelper fileHelper;
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly InlineComparer<TextElement> nodeCompare = new InlineComparer<TextElement>((i1, i2) => i1.ID.ToLower() == i2.ID.ToLower(), i => int.Parse(i.ID));
        public string SelectedCulture { get; private set; } = English;

        private string languageLocation = string.Empty;
        private static readonly string English = "English";
        #endregion

        #region ---[ Constructors ]---
        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageLoader"/> class.
        /// </summary>
        /// <param name="coreConfig">The core configuration.</param>
        /// <param name="fileHelper">The file helper.</param>
        /// <param name="brandingBootstrapper">bootstrapping for branding so OEM strings can be overwritten</param>
        public LanguageLoader(IConfig coreConfig, IFileHelper fileHelper, IBrandingBootstrapper brandingBootstrapper)
        {
            config = coreConfig;
            this.fileHelper = fileHelper;
            this.brandingBootstrapper = brandingBootstrapper;
        }
        #endregion

        #region ---[ Public Methods ]---
        /// <summary>
        /// Get an is language deserialised
        /// </summary>
        /// <param name="culture">Two letter language string</param>
        /// <returns>The loaded translation.</returns>
        public LanguageTranslation LoadLanguage(string culture = "")
        {
            var currentCulture = English;
            var bloatValue = 0;

            // If not specific culture has been specified then this is the base language to read from
            if (!string.IsNullOrEmpty(culture))
            { currentCulture = culture; }
            // If initialisation is a success, we will have location value
            if (!Initialize()) { return null; }

            // Read in the base model
            var translations = LoadBase(currentCulture);

            // If base file is not available we can not continue
            if (translations == null) { return null; }

            // Read in the overlay model
            var overlayTranslations = LoadOverlay(currentCulture);

            // If overlay file is not available, then the values can remain unchanged
            if (overlayTranslations != null)
            { translations = Merge(translations, overlayTranslations); }

            var finalTranslations = FindReplaceOEMText(translations);

            if (bloatValue > 0)
            {
                return BloatTranslationTextForUiTesting(finalTranslations, bloatValue);
            }

            return finalTranslations;
        }

        private LanguageTranslation BloatTranslationTextForUiTesting(LanguageTranslation translations, int bloatValue)
        {
            string GetBloatValue(string input, int bloatLength)
            {
                var bloat = string.Empty.PadRight(bloatLength, 'x');
                return input = input + " " + Regex.Replace(bloat, ".{4}", "$0 ");
            }

            foreach (var ele in translations.Application.Text)
            {
                ele.Text = GetBloatValue(ele.Text, bloatValue);
            }

            foreach (var ele in translations.Element)
            {
                foreach (var tagEle in ele.Text)
                {
                    tagEle.Text = GetBloatValue(tagEle.Text, bloatValue);
                }
            }

            foreach (var ele in translations.Error)
            {
                foreach (var tagEle in ele.Text)
                {
                    tagEle.Text = GetBloatValue(tagEle.Text, bloatValue);
                }
            }
            return translations;
        }

        /// <summary>
        /// Intialize the loader
        /// </summary>
        private bool Initialize()
        {
            // Grab the XML translation and the OEM xml
            try
            {
                // Base Translation
                var temp = config.GetSetting<string>("Language", "LanguageLocation", "Translations");

                // Build where we should be looking for the language XML
                languageLocation = fileHelper.CombinePath(Environment.CurrentDirectory, temp);

                // Ensure the path is built before performing any loading
                languageLocation = BuildPath(languageLocation);
            }
            catch (ArgumentException e)
            {
                NativeDiagnostics.Log("Failed to initialise language");
                NativeDiagnostics.Exception(e, nameof(Initialize));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Load the base XML file
        /// </summary>
        private LanguageTranslation LoadBase(string culture)
        {
            SelectedCulture = GetCurrentCulture(culture);

            var languageTranslationFilePath = GetTranslationFilePath(SelectedCulture);

            // The language file must be found, if not exception
            if (fileHelper.FileExists(languageTranslationFilePath))
            {
                // Get the file 
                string xml;
                using (var sr = new StreamReader(new FileStream(languageTranslationFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                { xml = sr.ReadToEnd(); }

                if (!string.IsNullOrEmpty(xml))
                {
                    if (LanguageSerialization.TryDeserialize(xml, out LanguageTranslation model))
                    { return model; }
                }
            }
            else
            {
                throw new FileNotFoundException(languageTranslationFilePath);
            }

            return null;
        }

        private string GetCurrentCulture(string culture)
        {
            if (string.IsNullOrEmpty(culture))
            {
                // default to English when passed culture name is empty
                culture = English;
            }

            if (!fileHelper.FileExists(GetTranslationFilePath(culture)) && culture != English)
            {
                NativeDiagnostics.Log($"The requested translation {culture} cannot be found. Defaulting to English.");
                culture = English;
            }

            return culture;
        }

        private string GetTranslationFilePath(string culture)
        {
            return fileHelper.CombinePath(languageLocation, culture, $"{culture}.xml");
        }

        private LanguageTranslation LoadOverlay(string culture)
        {
            var name = culture;

            // default to en-gb when nothing is passed
            if (string.IsNullOrEmpty(name))
            {
                name = "en-gb";
            }

            // Must have a base file for overlay to work
            var translationOverlayPath = fileHelper.CombinePath(languageLocation, name, $"{name}-overlay.xml");

            if (fileHelper.FileExists(translationOverlayPath))
            {
                var overlayXml = fileHelper.ReadAllText(translationOverlayPath);

                if (!string.IsNullOrEmpty(overlayXml))
                {
                    if (LanguageSerialization.TryDeserialize(overlayXml, out LanguageTranslation model))
                    { return model; }
                }
            }

            return null;
        }

        private string BuildPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            { throw new ArgumentNullException(nameof(path)); }

            var drive = path.Substring(0, path.IndexOf(":", StringComparison.Ordinal) + 1);
            var builtPath = path.Substring(0, path.IndexOf(":", StringComparison.Ordinal) + 1);
            if (builtPath.Length > 0)
            { path = path.Replace(builtPath, string.Empty); }

            if (!fileHelper.FolderExists(path))
            {
                Array.ForEach(path.Split(Convert.ToChar(92)), delegate (string p)
                {
                    builtPath = builtPath + "\\" + p;
                    fileHelper.CreateFolder(builtPath);
                });
            }

            if (!path.EndsWith("\\"))
            { path += "\\"; }

            return drive + path;
        }

        private List<T> OverlayElementMerge<T>(List<T> baseModel, List<T> overlayModel)
            where T : LanguageElement, new()
        {
            var model = new List<T>();
            model = baseModel;

            foreach (var element in overlayModel)
            {
                var newElement = new T();

                // Tag exists in overlay, need to add content
                if (baseModel.Exists(e => e.Context.ToLower() == element.Context.ToLower()))
                {
                    var baseElement = baseModel.Find(e => e.Context.ToLower() == element.Context.ToLower());
                    var currentElement = model.Find(e => e.Context.ToLower() == element.Context.ToLower());

                    newElement.Context = element.Context;
                    newElement.Text = element.Text.Union(baseElement.Text, nodeCompare).ToList();
                    currentElement.Text = newElement.Text;
                }
                // Tag doesnt exists, add full tag to document
                else
                {
                    newElement.Context = element.Context;
                    newElement.Text = element.Text;

                    model.Add(newElement);
                }
            }

            return model;
        }

        private LanguageTranslation Merge(LanguageTranslation baseTranslation, LanguageTranslation overlayTranslation)
        {
            var translation = new LanguageTranslation
            {
                Application = ApplicationOverlay(baseTranslation, overlayTranslation),
                Error = OverlayElementMerge(baseTranslation.Error, overlayTranslation.Error),
                Element = OverlayElementMerge(baseTranslation.Element, overlayTranslation.Element)
            };

            return translation;
        }

        /// <summary>
        /// Finds any bit OEM text can be inserted and performs replacements
        /// </summary>
        /// <param name="translations">The translations.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">BrandingBootstrapper has not been initialised, cannot replace OEM text</exception>
        private LanguageTranslation FindReplaceOEMText(LanguageTranslation translations)
        {
            if (brandingBootstrapper.OEMStrings == null)
            { throw new InvalidOperationException("BrandingBootstrapper has not been initialised, cannot replace OEM text"); }

            try
            {
                var allText = translations.Element.SelectMany(e => e.Text).Concat(translations.Error.SelectMany(e => e.Text)).Concat(translations.Application.Text);

                foreach (var text in allText)
                {
                    // Do replacements within the language object
                    foreach (var oemString in brandingBootstrapper.OEMStrings)
                    {
                        if (!string.IsNullOrEmpty(oemString.Key) && !string.IsNullOrEmpty(oemString.Value))
                        {
                            if (!string.IsNullOrEmpty(text?.Text))
                            { text.Text = text?.Text.Replace(oemString.Key, oemString.Value); }
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                NativeDiagnostics.Exception(exe, nameof(FindReplaceOEMText));
            }

            return translations;
        }

        #region Specific merges
        private LanguageApplication ApplicationOverlay(LanguageTranslation baseModel, LanguageTranslation overlayModel)
        {
            var union = overlayModel.Application.Text.Union(baseModel.Application.Text, nodeCompare);
            var model = new LanguageApplication { Text = union.ToList() };
            return model;
        }
        #endregion
        #endregion
    }
}
