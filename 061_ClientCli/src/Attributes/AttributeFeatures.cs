/*
 * Defines two metadata attributes: CliExampleUsage attaches example text to a property, and
 * ExitCodeDescriptionAttribute attaches a lookup key and a fallback description to an enum field,
 * as ExitCodes does for each of its codes.
 */
using System;

namespace Client.Cli.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CliExampleUsage : Attribute
    {
        public CliExampleUsage(string helpText)
        {
            this.Text = helpText;
        }

        public string Text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ExitCodeDescriptionAttribute : Attribute
    {
        public ExitCodeDescriptionAttribute(string key, string defaultCommandDescription)
        {
            this.Key = key;
            this.DefaultCommandDescription = defaultCommandDescription;
        }

        /// <summary>
        /// Unlike CliExampleUsage.Text, both values stay publicly settable after construction.
        /// </summary>
        public string Key { get; set; }
        public string DefaultCommandDescription { get; set; }
    }
}
