/*
 * Holds the browser control choice and the extra command-line switches passed to the browser.
 */
using System.Collections.Generic;
using Server.Domain.Enums;

namespace Server.Domain.Models.GlobalConfig
{

    /// <summary>
    /// Represents the web browser configuration.
    /// </summary>
    public class BrowserConfiguration
    {
        public BrowserControlType BrowserControlType { get; set; }

        /// <summary>
        /// This is null until a caller or deserializer assigns it.
        /// </summary>
        public Dictionary<string, string> CommandLineArguments { get; set; }
    }
}
