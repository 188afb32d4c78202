namespace Core.Language.Interface.Language {
    public interface ITranslate {
        /// <summary>
        ///     Gets the language model.
        /// </summary>
        /// <value>The model.</value>
        LanguageTranslation Model { get; set; }

        /// <summary>
        ///     Return the application element text.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <param name="defaultText">The default text.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>System.String.</returns>
        string Application(string id, string defaultText, params object[] args);

        /// <summary>
        ///     return the element text.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="id">The ID.</param>
        /// <param name="defaultText">The default text.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>System.String.</returns>
        string Element(string name, string id, string defaultText, params object[] args);

        /// <summary>
        ///     Return the error element text.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="id">The ID.</param>
        /// <param name="defaultText">The default text.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>System.String.</returns>
        string Error(string name, string id, string defaultText, params object[] args);

        /// <summary>
        ///     return the id in string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <param name="id">The ID.</param>
        /// <param name="defaultText">The default text.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>System.String.</returns>
        string Text(LanguageType type, string name, string id, string defaultText, params object[] args);
    }
}
