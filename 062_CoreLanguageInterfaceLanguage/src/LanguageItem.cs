/*
 * Holds the same values that ITranslate.Text takes: type, name, id, default text and extra
 * arguments.
 */
namespace Core.Language.Interface.Language {
    public class LanguageItem {
        public string Id { get; set; }

        public string Name { get; set; }

        public LanguageType Type { get; set; }

        public string DefaultText { get; set; }

        public object[] Extra { get; set; }
    }
}
