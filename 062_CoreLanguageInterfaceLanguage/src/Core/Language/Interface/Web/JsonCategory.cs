/*
 * Pairs a category name with a list of strings, which the constructor creates empty rather than
 * null.
 */
namespace Core.Language.Interface.Web {
    public class JsonCategory {
        public JsonCategory() => Text = new System.Collections.Generic.List<string>();

        public string Name { get; set; }
        public System.Collections.Generic.List<string> Text { get; set; }
    }
}
