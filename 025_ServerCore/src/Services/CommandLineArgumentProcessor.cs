/*
 * Reads the startup arguments for the mandatory -ID=<guid> switch and stores the parsed value in
 * WallId; a missing or unparsable value shows an error box and then throws
 * AbortApplicationStartupException to stop startup.
 */
using System;
using System.Windows;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;

namespace Server.Core.Services
{
    internal class CommandLineArgumentProcessor : ICommandLineArgumentProcessor
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;

        public Guid WallId { get; private set; }

        public CommandLineArgumentProcessor(IMessageBoxWrapper messageBoxWrapper)
        {
            this.messageBoxWrapper = messageBoxWrapper;
        }

        public void ProcessCommandLineArguments(string[] args)
        {
            const string wallIdConfigIndicator = "-ID=";
            bool wallIdArgumentSeen = false;

            foreach (string arg in args)
            {
                // Upper-casing lets -id= and -Id= match too; it does not change the GUID, since
                // hex digits parse in either case.
                string configuration = arg.ToUpperInvariant();

                if (configuration.StartsWith(wallIdConfigIndicator))
                {
                    // Every -ID argument is parsed in turn, so with several the last valid one
                    // sets WallId, while any invalid one aborts at once.
                    SetWallId(configuration);
                    wallIdArgumentSeen = true;
                }
            }

            if (!wallIdArgumentSeen)
            {
                messageBoxWrapper.Show("The -ID command-line argument is missing and is not optional", "Mandatory argument missing", MessageBoxButton.OK, MessageBoxImage.Hand);
                throw new AbortApplicationStartupException("Wall ID argument missing");
            }
        }

        private void SetWallId(string configuration)
        {
            // The first '=' is the one after -ID, so "-ID={...}" yields "{...}", a form
            // Guid.TryParse accepts with or without the braces.
            int index = configuration.IndexOf('=');
            string id = configuration.Substring(index + 1);

            Guid wallId;
            bool parsed = Guid.TryParse(id, out wallId);

            if (!parsed)
            {
                messageBoxWrapper.Show($"The -ID commandline argument of {id} is not a valid GUID", "Invalid argument", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                throw new AbortApplicationStartupException("Wall ID argument invalid");
            }

            WallId = wallId;
        }
    }
}
