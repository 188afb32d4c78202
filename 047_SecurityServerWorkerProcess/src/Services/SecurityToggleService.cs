/*
 * Flips User Rights Management on or off after asking the user. Toggle loads every translated
 * string first and reads the current status through ISecurityStatusService. It then asks a yes/no
 * question naming the current state and the proposed action, writes the inverse status and
 * confirms the result in a message box. A registry failure while reading or writing is logged,
 * reported in its own message box and ends the toggle with nothing further changed. In every case
 * Toggle simply returns to its caller.
 */
using System.Windows;
using Core.Language.Interface.Language;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Security.Server.WorkerProcess.Enums;
using Security.Server.WorkerProcess.Extensions;

namespace Security.Server.WorkerProcess.Services
{
    internal class SecurityToggleService : ISecurityToggleService
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ISecurityStatusService securityStatusService;
        private readonly ITranslate translate;

        public SecurityToggleService(IMessageBoxWrapper messageBoxWrapper,
                                     ISecurityStatusService securityStatusService,
                                     ITranslate translate)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.securityStatusService = securityStatusService;
            this.translate = translate;
        }

        public void Toggle()
        {
            // All texts are fetched before the registry is touched, so each failure path has its
            // message ready.
            var enableAction = this.translate.Element("SecurityServer",
                                                      "0009",
                                                      "ENABLE");
            var enabledState = this.translate.Element("SecurityServer",
                                                      "0010",
                                                      "ENABLED");
            var disableAction = this.translate.Element("SecurityServer",
                                                       "0011",
                                                       "DISABLE");
            var disabledState = this.translate.Element("SecurityServer",
                                                       "0012",
                                                       "DISABLED");
            var title = this.translate.Element("SecurityServer",
                                               "0013",
                                               "User Rights Management");
            // {0} receives a state word and {1} an action word.
            var toggleMessageFormat = this.translate.Element("SecurityServer",
                                                             "0014",
                                                             "User Rights Management is currently {0}, do" +
                                                             " you wish to {1} User Rights Management?");
            var readException = this.translate.Element("SecurityServer",
                                                        "0015",
                                                        "An error occured while attempting to read the" +
                                                        " current security status from the registry, please" +
                                                        " ensure that the SecurityOnOff shortcut has been" +
                                                        " run via the Run as administrator right click" +
                                                        " option.");
            var setException = this.translate.Element("SecurityServer",
                                                      "0016",
                                                      "An error occured while attempting to write the new" +
                                                      " security status to the registry, please ensure" +
                                                      " that the SecurityOnOff shortcut has been run via" +
                                                      " the Run as administrator right click option.");
            var enabledMessage = this.translate.Element("SecurityServer",
                                                        "0017",
                                                        "User Rights Management is now ENABLED for this" +
                                                        " machine, you will need to import users, create" +
                                                        " roles and assign permissions before you can use" +
                                                        " OEM_APPLICATION_TAG");
            var disabledMessage = this.translate.Element("SecurityServer",
                                                         "0018",
                                                         "User Rights Management is now DISABLED for" +
                                                         " this machine");
            // Set only by a successful read, and every later step depends on it.
            SecurityStatus currentSecurityStatus;

            // A read failure, reported as RegistryHandlingException, stops here before the user is
            // asked anything. Other exception types are not caught.
            try
            {
                currentSecurityStatus = this.securityStatusService.GetSecurityStatus();
            }
            catch (RegistryHandlingException exc)
            {
                NativeDiagnostics.Exception(exc, nameof(this.Toggle));
                this.messageBoxWrapper.Show(readException, title, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The status is inverted by arithmetic: Enabled (1) gives Disabled (0), and the
            // reverse.
            var newSecurityStatus = currentSecurityStatus.GetInverseSecurityStatus();

            // The current status uses the state words and the new one uses the action words.
            // Starting from Disabled, the default texts produce "User Rights Management is
            // currently DISABLED, do you wish to ENABLE User Rights Management?".
            var currentSecurityStatusText = currentSecurityStatus == SecurityStatus.Enabled ? enabledState : disabledState;
            var newSecurityStatusText = newSecurityStatus == SecurityStatus.Enabled ? enableAction : disableAction;

            var message = string.Format(toggleMessageFormat, currentSecurityStatusText, newSecurityStatusText);

            // Only a No answer cancels, and any other result goes on to write the new status.
            if (this.messageBoxWrapper.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            // A write failure is reported with its own message, and no confirmation follows.
            try
            {
                this.securityStatusService.SetSecurityStatus(newSecurityStatus);
            }
            catch (RegistryHandlingException exc)
            {
                NativeDiagnostics.Exception(exc, nameof(this.Toggle));
                this.messageBoxWrapper.Show(setException, title, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The confirmation text matches the status just written.
            this.messageBoxWrapper.Show(newSecurityStatus == SecurityStatus.Enabled ? enabledMessage : disabledMessage, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
    }
}
