using Castle.MicroKernel;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using System;
using System.Linq;

namespace Core.Language
{
    public class Translate : ITranslate
    {
        #region ---[ Variable declaration ]---
        private readonly IKernel container;

        //define the debug preferences, which are lazy to prevent needless processing
        private readonly Lazy<bool> debugLanguage;
        private readonly Lazy<string> debugFormattedString;
        private readonly Lazy<string> defaultTextIndicator;
        private readonly Lazy<bool> showBaseLanguage;

        private LanguageType typeOfLanguage;
        private string contextOfLanguage = string.Empty;
        private string uniqueIdentifierOfLanguageInContext = string.Empty;
        #endregion

        #region ---[ Constructor ]---
        /// <summary>
        /// Initializes a new instance of the <see cref="Translate"/> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="model">The model.</param>
        /// <param name="container">The container.</param>
        public Translate(IConfig config, LanguageTranslation model, IKernel container)
        {
            this.container = container;
            Model = model;

            debugLanguage = new Lazy<bool>(() => config.GetSetting<bool>("Language", "DebugLanguage", false));
            debugFormattedString = new Lazy<string>(() => config.GetSetting<string>("Language", "LanguageDebugFormat", "[id]-[text]"));
            defaultTextIndicator = new Lazy<string>(() => config.GetSetting<string>("Language", "DefaultTextIndicator", "{0}"));
            showBaseLanguage = new Lazy<bool>(() => config.GetSetting<bool>("Language", "ShowBaseLanguage", false));
        }
        #endregion

        #region ---[ Properties ]---
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public LanguageTranslation Model { get; set; }
        /// <summary>
        /// Gets or sets the model eng gb.
        /// </summary>
        /// <value>
        /// The model eng gb.
        /// </value>
        public LanguageTranslation ModelEnGB { get; set; }
        #endregion

        #region ---[ Public Methods ]---
        /// <summary>
        /// Returns the main element from a XML file
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">Name of element</param>
        /// <param name="id">Uniquie identifier based within the context</param>
        /// <param name="defaultText">The default text.</param>
        /// <param name="args">Format parameters replace in the element</param>
        /// <returns></returns>
        public virtual string Text(LanguageType type, string name, string id, string defaultText, params object[] args)
        {
            typeOfLanguage = type;
            contextOfLanguage = name;
            uniqueIdentifierOfLanguageInContext = id;
            var text = GetText(type, name, id);

            return FormatTextElement(text, defaultText, args);
        }

        /// <summary>
        /// Resolves the text for the application text type
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="defaultText">This value is used when the value of the text cannot be found</param>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public virtual string Application(string id, string defaultText, params object[] args)
        {
            var text = GetText(LanguageType.Application, string.Empty, id);
            return FormatTextElement(text, defaultText, args);
        }

        /// <summary>
        /// Resolves the text for the error text type
        /// </summary>
        /// <param name="name">The name of the context to lookup for the error language.</param>
        /// <param name="id">The id.</param>
        /// <param name="defaultText">This value is used when the value of the text cannot be found</param>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public virtual string Error(string name, string id, string defaultText, params object[] args)
        {
            var text = GetText(LanguageType.Error, name, id);
            return FormatTextElement(text, defaultText, args);
        }

        /// <summary>
        /// Resolves the text for the element text type
        /// </summary>
        /// <param name="name">The name of the context to lookup for the element language</param>
        /// <param name="id">The id of the element within the context</param>
        /// <param name="defaultText">This value is used when the value of the text cannot be found</param>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public string Element(string name, string id, string defaultText, params object[] args)
        {
            var text = this.GetText(LanguageType.Element, name, id);

            return FormatTextElement(text, defaultText, args);
        }
        #endregion

        #region ---[ Private Methods ]---
        private string HandleArgumentList(string inputValue, object[] args)
        {
            var output = string.Empty;

            // Just return input as args is empty
            if (args != null && !args.Any())
            { output = inputValue; }
            else if (args != null)
            {
                // format the data that we have been passed
                output = string.Format(inputValue, args);
            }
            else
            {
                output = inputValue;
            }

            return output;
        }

        private string TranslationDebugWrapper(string translationString, TextElement text)
        {
            //Retrieve the formatted string before we start producing the output
            var formatString = GetFormattedString();

            var output = debugLanguage.Value ? string.Format(formatString, translationString) : translationString;

            if (showBaseLanguage.Value)
            {
                //Show the original untranslated text after it too
                var originalText = GetText(typeOfLanguage, contextOfLanguage, uniqueIdentifierOfLanguageInContext, true);

                if (originalText != null)
                {
                    output = $"{output}\n{"EN-GB"} [{originalText.ID}]:{originalText.Text}";
                }
            }

            output = output.Replace("\\n", Environment.NewLine);

            return output;
        }

        private string GetFormattedString()
        {
            //Build up the formatting of the debug string, replacing 
            //     inside the config specified format wildcards with the proper values
            return debugFormattedString.Value
                .Replace("[context]", typeOfLanguage.ToString())
                .Replace("[id]", uniqueIdentifierOfLanguageInContext)
                .Replace("[name]", contextOfLanguage)
                .Replace("[text]", "{0}");
        }

        private string FormatTextElement(TextElement text, string defaultText, object[] args)
        {
            string value;

            if (text == null)
            {
                // format the default value
                value = HandleArgumentList(string.Format(defaultTextIndicator.Value, defaultText), args);
            }
            else
            {   // format the data that we have been passed
                value = HandleArgumentList(text.Text, args);
            }

            // Get any configuration for displaying Debug information
            return TranslationDebugWrapper(value, text);
        }

        private TextElement GetText(LanguageType type, string name, string id, bool resolveBaseLanguage = false)
        {
            typeOfLanguage = type;
            contextOfLanguage = name;
            uniqueIdentifierOfLanguageInContext = id;

            if (ModelEnGB == null)
            { ModelEnGB = container.Resolve<LanguageTranslation>(); }

            var modelToResolve = Model;

            if (resolveBaseLanguage)
            { modelToResolve = ModelEnGB; }

            switch (type)
            {
                case LanguageType.Application:
                    {
                        var value = modelToResolve.Application.Text.Find(f => f.ID.ToLower() == id.ToLower());
                        if (value != null)
                            return value;
                        break;
                    }
                case LanguageType.Error:
                    {
                        var context = modelToResolve.Error.Find(f => f.Context.ToLower() == name.ToLower());
                        if (context != null)
                        {
                            var value = context.Text.Find(f => f.ID.ToLower() == id.ToLower());
                            if (value != null) return value;
                        }
                        break;
                    }
                case LanguageType.Element:
                    {
                        var context = modelToResolve.Element.Find(f => f.Context.ToLower() == name.ToLower());
                        if (context != null)
                        {
                            var value = context.Text.Find(f => f.ID.ToLower() == id.ToLower());
                            if (value != null) return value;
                        }
                        break;
                    }
            }

            return null;
        }
        #endregion
    }
}
