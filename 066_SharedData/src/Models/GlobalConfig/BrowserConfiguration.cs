/*
 * Browser control choice plus command-line arguments keyed by name.
 */
using Shared.Data.Enums;
using System.Collections.Generic;

namespace Shared.Data.Models.GlobalConfig {
    public class BrowserConfiguration {
        /// <summary>
        /// Starts the dictionary empty so arguments can be added without a null check.
        /// </summary>
        public BrowserConfiguration() {
            CommandLineArguments = new Dictionary<string, string>();
        }

        public BrowserControlType BrowserControlType { get; set; }

        public Dictionary<string, string> CommandLineArguments { get; set; }
    }
}
