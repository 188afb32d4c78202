using System;

namespace Client.Cli.Attributes
{
    /// <summary>
    /// The command line option attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CliOptionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CliOptionAttribute"/> class.
        /// </summary>
        /// <param name="shortSwitch">
        /// The short switch (example: switch in long format as wcmd -machine= where shortSwitch it the
        /// -machine)
        /// </param>
        /// <param name="longSwitch">
        /// The long switch (example: switch in long format as wcmd -7xc-tty where shortSwitch it the
        /// -7xc-tty)
        /// </param>
        /// <param name="helpText">
        /// Describes the command
        /// </param>
        public CliOptionAttribute(string shortSwitch, string longSwitch, string helpText = "")
        {
            this.ShortSwitch = shortSwitch;
            this.LongSwitch = longSwitch;
            this.HelpText = helpText;
        }

        public CliOptionAttribute(string shortSwitch, string longSwitch, string helpText = "", string exampleUsage = "")
        {
            this.ShortSwitch = shortSwitch;
            this.LongSwitch = longSwitch;
            this.HelpText = helpText;
            this.ExampleUsage = exampleUsage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CliOptionAttribute"/> class.
        /// </summary>
        /// <param name="shortSwitch">
        /// The short switch (example: switch in long format as wcmd -machine= where shortSwitch it the
        /// -machine)
        /// </param>
        /// <param name="longSwitch">
        /// The long switch (example: switch in long format as wcmd -7xc-tty where shortSwitch it the
        /// -7xc-tty)
        /// </param>
        /// <param name="helpText">
        /// Describes the command
        /// </param>
        /// <param name="exampleUsage"></param>
        /// <param name="optional"></param>
        public CliOptionAttribute(string shortSwitch, string longSwitch, string helpText = "", string exampleUsage = "", bool optional = false)
        {
            this.ShortSwitch = shortSwitch;
            this.LongSwitch = longSwitch;
            this.HelpText = helpText;
            this.Optional = optional;
            this.ExampleUsage = exampleUsage;
        }

        /// <summary>
        /// Gets the short switch
        /// </summary>
        /// <value>
        /// The short switch
        /// </value>
        public string ShortSwitch { get; private set; }

        /// <summary>
        /// Gets the long switch
        /// </summary>
        /// <value>
        /// The long switch.
        /// </value>
        public string LongSwitch { get; private set; }

        /// <summary>
        /// Gets the help text.
        /// </summary>
        /// <value>
        /// The help text.
        /// </value>
        public string HelpText { get; private set; }

        public string ExampleUsage { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [optional].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [optional]; otherwise, <c>false</c>.
        /// </value>
        public bool Optional { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the help text names the default value of the option.
        /// </summary>
        public bool DisplayDefaultValue { get; set; }
    }
}
