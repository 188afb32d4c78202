/*
 * Runs the security server's startup and shutdown. Go first handles command-line switches:
 * -toggleSecurity only flips the stored protection flag and exits. Otherwise it ties this process
 * to its parent server and runs a chain of checks, covering the event log, the User Rights
 * Management licence, the domain user, the security database and finally the WCF admin service
 * host. The chain stops at the first step that returns false, each failing step having already
 * shown its own message box, and the process then shuts down. On success the current domain user
 * is imported and startup is flagged. The host and a named mutex are held in fields until
 * shutdown.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Core.Utility.Operations;
using Diagnostics.Logging;
using Diagnostics.Logging.Services;
using Security.Data;
using Security.Service;
using Security.Service.Ldap;
using SecurityInfrastructure.Models;
using Server.DBConnector;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface;

namespace Security.Server.WorkerProcess.Services
{
    internal class SecurityServiceBootstrapper : ISecurityServiceBootstrapper
    {
        private readonly IConfig config;
        private readonly ILicensing licensing;
        private readonly ILoggingConfigurationService loggingConfigurationService;
        private readonly ISecurityAdminService securityAdminService;
        private readonly ISecurityDatabaseSession securityDatabaseSession;
        private readonly ISecurityToggleService securityToggleService;
        private readonly IUserPrincipleDomainCheck userPrincipleDomainCheck;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IParentProcessShutdownService parentProcessShutdownService;
        private readonly string processName;
        private readonly ILdapImporter ldapImporter;
        private readonly ILdapReader ldapReader;
        private readonly ISecurityServiceRegistration securityServiceRegistration;
        /// <summary>
        /// This field is not readonly because it is set to null when event log initialisation
        /// fails, and PerformShutdown allows for that with a null check.
        /// </summary>
        private IEventLogger eventLogger;
        /// <summary>
        /// Stays null until StartProcessHost creates it, so shutdown closes it only if it exists.
        /// </summary>
        private ServiceHost host;
        /// <summary>
        /// Holds the named single-instance mutex created in IsServiceAlreadyLoaded, so it stays
        /// referenced for this object's lifetime.
        /// </summary>
        private Mutex serviceInstanceMutex;
        /// <summary>
        /// Set in Go before any step that can show an error box, because those boxes use it as
        /// their caption.
        /// </summary>
        private string securityErrorTitle;

        public SecurityServiceBootstrapper(IConfig config,
                                           IEventLogger eventLogger,
                                           ILicensing licensing,
                                           ILoggingConfigurationService loggingConfigurationService,
                                           IMessageBoxWrapper messageBoxWrapper,
                                           IParentProcessShutdownService parentProcessShutdownService,
                                           ISecurityAdminService securityAdminService,
                                           ISecurityDatabaseSession securityDatabaseSession,
                                           ISecurityToggleService securityToggleService,
                                           ITranslate translate,
                                           IUserPrincipleDomainCheck userPrincipleDomainCheck,
                                           ILdapImporter ldapImporter,
                                           ILdapReader ldapReader,
                                           ISecurityServiceRegistration securityServiceRegistration)
        {
            this.config = config;
            this.eventLogger = eventLogger;
            this.licensing = licensing;
            this.loggingConfigurationService = loggingConfigurationService;
            this.securityAdminService = securityAdminService;
            this.securityDatabaseSession = securityDatabaseSession;
            this.securityToggleService = securityToggleService;
            Translate = translate;
            this.userPrincipleDomainCheck = userPrincipleDomainCheck;
            this.messageBoxWrapper = messageBoxWrapper;
            this.parentProcessShutdownService = parentProcessShutdownService;
            this.securityServiceRegistration = securityServiceRegistration;
            this.ldapImporter = ldapImporter;
            this.ldapReader = ldapReader;

            // The current process name prefixes the log and event-log lines written below.
            this.processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
        }

        public ITranslate Translate { get; }

        public void Go(string[] commandLineArguments)
        {
            // Hooked first, so that anything thrown later in startup is logged and followed by a
            // shutdown.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // A false result from the diagnostics argument parsing ends the process before
            // anything else runs.
            if (NativeDiagnostics.ProcessCommandLineArguments(commandLineArguments) == false)
            {
                this.PerformShutdown();
                return;
            }

            // With -toggleSecurity the process only flips the registry flag and exits, and no
            // service is hosted.
            if (commandLineArguments.Any(c => c == "-toggleSecurity"))
            {
                this.securityToggleService.Toggle();
                Application.Current.Shutdown();
                return;
            }

            this.securityErrorTitle = this.Translate.Element("SecurityServer",
                                                 "0001",
                                                 "WallControl 10 Security Server Error");
            // If the parent server cannot be found or watched, the error is shown and the
            // application shuts down without running any check.
            try
            {
                this.parentProcessShutdownService.Initialise();
            }
            catch (ParentProcessNotFoundException e)
            {
                this.messageBoxWrapper.Show(e.Message, securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                Application.Current.Shutdown();
                return;
            }


            // && short-circuits, so the order matters: if the licence check fails, the domain
            // check, the database and the host never run. It also means the later steps, which
            // call eventLogger without a null check, only run once event log initialisation has
            // succeeded.
            var allOk = this.InitialiseEventLog()
                        && this.IsUrmLicenseSupported()
                        && this.IsProcessRunningUnderDomainContext()
                        && this.SecurityDatabaseInitialisation()
                        && this.StartProcessHost();

            // The current user is imported only after the host is open.
            if (allOk)
            {
                AddCurrentUserToSecurityDatabase();
                this.securityServiceRegistration.FlagSecurityServerStarted();
                return;
            }

            this.PerformShutdown();
        }

        /// <summary>
        /// Logging the exception is attempted first. The finally block shuts WPF down even if that
        /// logging throws, and ?. skips the call when no Application exists.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                loggingConfigurationService.HandleUnhandledException(e);
            }
            finally
            {
                Application.Current?.Shutdown();
            }
        }

        /// <summary>
        /// The null checks let this run whether or not the event logger and the host were ever set
        /// up.
        /// </summary>
        public void PerformShutdown()
        {
            this.eventLogger?.InformationEvent(this.processName + " shutdown");
            this.host?.Close();
            Application.Current.Shutdown();
        }

        private bool SecurityDatabaseInitialisation()
        {
            string error = this.Translate.Element("SecurityServer",
                                                  "0002",
                                                  "Unable to open security database - file read error or decryption" +
                                                   " failure. Please ensure the correct dongle is inserted, if this" +
                                                   " error persists please contact support.");

            string unknownError = this.Translate.Element("SecurityServer",
                                                         "0003",
                                                         "An exception occurred while opening the security "
                                                         + "database, if this error persists please contact support.");
            try
            {
                // The first catch applies only when the exception two levels down has a message
                // starting with the text checked below, and that case gets the dongle and
                // decryption message. Any other exception gets the general message.
                this.securityDatabaseSession.Initialise();
            }
            catch (Exception exception) when (exception.InnerException?.InnerException != null
                                         && exception.InnerException.InnerException.Message.StartsWith("file is encrypted or is not a database"))
            {
                NativeDiagnostics.Exception(exception, nameof(this.SecurityDatabaseInitialisation));
                this.messageBoxWrapper.Show(error, securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            catch (Exception ex)
            {
                NativeDiagnostics.Exception(ex, nameof(this.SecurityDatabaseInitialisation));
                this.messageBoxWrapper.Show(unknownError, securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        private void AddCurrentUserToSecurityDatabase()
        {
            UserPrincipal currentUserPrincipal;

            try
            {
                // If reading the current principal throws PrincipalException, the import is
                // skipped without any message.
                currentUserPrincipal = UserPrincipal.Current;
                NativeDiagnostics.Log($"UserPrinciple:{currentUserPrincipal}");
            }
            catch (PrincipalException)
            {
                return;
            }

            // The user is looked up by user principal name, and when no directory user matches,
            // the Maybe has no value and nothing is imported.
            Maybe<LdapUser> ldapUser = ldapReader.GetUserByUpn(currentUserPrincipal.UserPrincipalName);
            if (!ldapUser.HasValue) return;

            // Only the matched user's GUID is passed to the importer.
            ldapImporter.ImportSoftDeletedUser(ldapUser.Value.UserGuid);
        }

        private bool StartProcessHost()
        {
            var baseAddress = this.config.GetSetting<string>("baseAddress", "net.tcp://localhost:8081/");
            ValueGuard.ThrowIfNullOrEmpty(baseAddress, "serviceAddress");

            // A second instance using the same address is stopped before any host is created.
            if (this.IsServiceAlreadyLoaded(baseAddress))
            {
                MessageBox.Show(this.Translate.Element("SecurityServer",
                                "0004",
                                "Security server already running"), securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                NativeDiagnostics.Log("Process Exit. Service Mutex check failed. [" + AppDomain.CurrentDomain.FriendlyName + "]");
                return false;
            }

            try
            {
                // The host wraps the injected admin service instance, so one object serves every
                // call.
                this.host = new ServiceHost(this.securityAdminService);

                // Every operation of every endpoint gets ContractResourceResolver as its data
                // contract resolver, and this must happen before Open.
                foreach (var endpoint in this.host.Description.Endpoints)
                {
                    foreach (OperationDescription operationDescription in endpoint.Contract.Operations)
                    {
                        operationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>().DataContractResolver = new ContractResourceResolver();
                    }
                }

                this.host.Open();

                // Startup is registered only after Open succeeds.
                this.securityServiceRegistration.RegisterServiceStartup();

                NativeDiagnostics.Log("Process Started [" + AppDomain.CurrentDomain.FriendlyName + "]");
            }
            catch (TimeoutException timeoutException)
            {
                // Timeouts and other communication failures lead to one abort-and-reopen attempt,
                // and the method returns true only if the reopen succeeded.
                this.Restart(timeoutException);
                return this.host.State == CommunicationState.Opened;
            }
            catch (AddressAlreadyInUseException)
            {
                // AddressAlreadyInUseException is caught before its base CommunicationException,
                // so an occupied port ends startup instead of starting a restart.
                NativeDiagnostics.Log("Process Exit. Socket already in use. [" + AppDomain.CurrentDomain.FriendlyName + "]");
                return false;
            }
            catch (CommunicationException communicationException)
            {
                this.Restart(communicationException);
                return this.host.State == CommunicationState.Opened;
            }

            return true;
        }

        private bool IsServiceAlreadyLoaded(string serviceAddress)
        {
            bool exists;

            try
            {
                this.serviceInstanceMutex = new Mutex(true, serviceAddress + "-SecurityService", out exists);
            }
            catch (Exception exception)
            {
                // A mutex creation failure is treated as another instance already running.
                NativeDiagnostics.Log("Mutex creation failure. " + exception.Message + " [" + AppDomain.CurrentDomain.FriendlyName + "]");
                return true;
            }

            // !exists means some process had already created the name.
            return !exists;
        }

        private void Restart(Exception exception)
        {
            NativeDiagnostics.Log("Restarting host after failure: " + exception);

            // Abort discards the failed host before a new one is created and opened; startup is
            // registered once it opens, and a failure of that second Open is only logged.
            this.host.Abort();

            try
            {
                this.host = new ServiceHost(this.securityAdminService);
                foreach (var endpoint in this.host.Description.Endpoints)
                {
                    foreach (OperationDescription operationDescription in endpoint.Contract.Operations)
                    {
                        operationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>().DataContractResolver = new ContractResourceResolver();
                    }
                }

                this.host.Open();

                this.securityServiceRegistration.RegisterServiceStartup();
            }
            catch (Exception ex)
            {
                NativeDiagnostics.Log("Failed to open host on restart: " + ex);
            }
        }

        private bool InitialiseEventLog()
        {
            try
            {
                this.eventLogger.Initialise("Wall Security Server");
                return true;
            }
            catch (SecurityException exception)
            {
                // Only a SecurityException is caught here: it is logged and shown, and the logger
                // is set to null so shutdown skips it. Other exceptions propagate to the caller.
                NativeDiagnostics.Log("Event log initialisation failure. " + exception.Message + "  [" + AppDomain.CurrentDomain.FriendlyName + "]");
                var error = this.Translate.Element("SecurityServer",
                                                   "0007",
                                                       $"Event log initialisation failure. Please initially run " +
                                                       $"as administrator.");
                this.messageBoxWrapper.Show(error, securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                this.eventLogger = null;
            }

            return false;
        }

        private bool IsProcessRunningUnderDomainContext()
        {
            // A valid user principal name lets startup continue with no further work.
            if (this.userPrincipleDomainCheck.IsUserPrincipleNameValid())
            {
                return true;
            }

            string error;

            error = this.Translate.Element("SecurityServer",
                                           "0006",
                                           "User Rights Management initialisation failure. Please ensure that the" +
                                           " machine is configured to use a network domain supporting Active" +
                                           " Directory.");
            // The failure is reported in three ways: a message box, the diagnostics log and the
            // event log.
            this.messageBoxWrapper.Show(error, securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);

            var errorMessage = this.processName + " URM domain check failed";
            NativeDiagnostics.Log(errorMessage);
            this.eventLogger.ErrorEvent(errorMessage);

            return false;
        }

        private bool IsUrmLicenseSupported()
        {
            bool isSupported = false;

            try
            {
                // Licensing and abandoned-mutex exceptions are logged and leave isSupported false,
                // while any other exception escapes.
                isSupported = this.licensing.IsUserRightsManagementSupported();
            }
            catch (Exception exception) when(exception is LicensingException
                                             || exception is AbandonedMutexException)
            {
                var exceptionMessage = this.processName + " " + exception.Message;
                NativeDiagnostics.Log(exceptionMessage);
                this.eventLogger.ErrorEvent(exceptionMessage);
            }

            // A false answer and a caught exception both end in the same licensing message.
            if (!isSupported)
            {
                string error = this.Translate.Element("SecurityServer",
                                                       "0005",
                                                       "User Rights Management licensing failure. Please ensure that" +
                                                       " the correct dongle is inserted, if this error persists" +
                                                       " please contact support.");
                this.messageBoxWrapper.Show(error, securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            return isSupported;
        }
    }
}
