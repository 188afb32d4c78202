/*
 * Holds the types that tie a default text to a lookup key: a plain text and number pair, an
 * attribute carrying a language type, context, ID and default text, and a helper that reads that
 * attribute from an enum member through reflection.
 */
using System;

namespace Core.Language
{
    public class DefaultLanguagePair
    {
        public DefaultLanguagePair(string text, string number)
        {

            DefaultText = text;
            ReferanceNumber = number;
        }

        public string DefaultText { get; set; }
        public string ReferanceNumber { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LanguageAttribute : Attribute
    {
        public LanguageAttribute(Interface.Language.LanguageType type, string context, string id, string defaultText)
        {
        
            Type = type;
            Context = context;
            ID = id;
            DefaultText = defaultText;
        }

        public string Context { get; set; }
        public string ID { get; set; }
        public string DefaultText { get; set; }
        public Interface.Language.LanguageType Type { get; set; }
    }

    public static class LanguageEnum
    {
        public static LanguageAttribute GetCodeValue(Enum value)
        {
            // The attribute is read from the enum field whose name equals value.ToString(), so the
            // value must be a single defined member for a field to be found.
            var languageAttribute = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(LanguageAttribute), false) as LanguageAttribute[];
            LanguageAttribute attribute = null;


            // Yields null when the member carries no LanguageAttribute; with inherit set to false
            // only attributes declared directly on the field are seen.
            if (languageAttribute != null && languageAttribute.Length > 0)
            {
                attribute = languageAttribute[0];
            }

            return attribute;
        }
    }
}
