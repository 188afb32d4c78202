using System;
using System.ComponentModel;
using System.Windows.Markup;

namespace Core.Language.Interface.Language {
    /// <summary>
    ///     Class LanguageExtension.
    /// </summary>
    [TypeConverter(typeof(TypeConverter))]
    public sealed class LanguageExtension : MarkupExtension {
        /// <summary>
        ///     Initializes a new instance of the <see cref="LanguageExtension" /> class.
        /// </summary>
        public LanguageExtension() { }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LanguageExtension" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="defaultText">The default text.</param>
        public LanguageExtension(LanguageType type, string id, string name, string defaultText) {
            Name = name;
            Context = type;
            ID = id;
            DefaultText = defaultText;
        }

        /// <summary>
        ///     Gets or sets the provider.
        /// </summary>
        /// <value>The provider.</value>
        public static ITranslate TranslationProvider { get; set; }

        /// <summary>
        ///     Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [ConstructorArgument("ID")]
        public string ID { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [ConstructorArgument("Name")]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [ConstructorArgument("Context")]
        public LanguageType Context { get; set; }

        /// <summary>
        ///     Gets or sets the default text.
        /// </summary>
        /// <value>The default text.</value>
        [ConstructorArgument("DefaultText")]
        public string DefaultText { get; set; }

        /// <summary>
        ///     return the id in string.
        /// </summary>
        /// <param name="type">The type of the message.</param>
        /// <param name="id">he ID.</param>
        /// <param name="name">The name.</param>
        /// <param name="defaultText">The default text.</param>
        /// <returns>System.String.</returns>
        public string Text(LanguageType type, string id, string name, string defaultText) {
            //return the id in string
            Name = name;
            Context = type;
            ID = id;
            DefaultText = defaultText;
            return TranslationProvider != null ? TranslationProvider.Text(type, name, id, defaultText) : defaultText;
        }

        /// <summary>
        ///     Gets the language string.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetLanguageString() {
            if (TranslationProvider == null) {
                return DefaultText;
            }

            var ret = DefaultText;

            try {
                ret = TranslationProvider.Text(Context, Name, ID, DefaultText);
            }
            catch (Exception) {
                // ignored
            }

            return ret;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return GetLanguageString();
        }
    }
}
