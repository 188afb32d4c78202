/*
 * Runs the startup checks for the administration client and, when all of them pass, gives the main
 * window the view model. Go runs the LDAP initialisation, the security-server wall query, the
 * domain user check and the single-instance mutex check in that order, and stops at the first
 * failure after showing a translated error box. Every message box uses the translated title built
 * in the constructor and a text id from the SecurityAdministrationClient section, with the English
 * text in the static fields passed as the default. The mutex created here is exposed through
 * ServiceInstanceMutex so App can release it on exit, and the unhandled-exception handler releases
 * it too.
 */
using System;
using System.DirectoryServices.Protocols;
using System.ServiceModel;
using NLog;
using Core.Utility;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Core.Utility.Operations;
using Diagnostics.Logging;
using Diagnostics.Logging.Services;
using Security.Client.ViewModels;
using ILogger = NLog.ILogger;

namespace Security.Client.AdministrationClient
{
	public class SecurityClientBootstrapper : ISecurityClientBootstrapper
	{
		private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
		private static readonly string SecurityAdministrationClientSection = "SecurityAdministrationClient";
		private static readonly string LdapInitialisationErrorId = "0004";
		private static readonly string LdapInitialisationErrorDefaultText = "LDAP initialisation error '{0}'. The program will now close.";
		private static readonly string MutexFailure = "Mutex creation failure. ";
		private static readonly string ApplicationAlreadyLoadedDefaultText = "Error - Application Already Loaded";
		private static readonly string ApplicationAlreadyLoadedId = "0001";
		private static readonly string DomainCheckFailedId = "0003";
		/// <summary>
		/// This is not the mutex name itself but the key looked up under AppSettings.ClassName in
		/// the config, whose value names the mutex.
		/// </summary>
		private static readonly string MutexName = "E3F05DE0-4A1C-4607-8AA0-BC65CE3D8649";
		private static readonly string UrmDomainCheckFailed = "URM domain check failed. The program will now close.";
		private static readonly string GeneralExceptionDefaultText = "An unexpected error has occurred '{0}' and the program will now close. If this error persists please contact support.";
		private static readonly string GeneralExceptionId = "0005";
		private static readonly string NoWallInDatabaseErrorId = "0007";
		private static readonly string NoWallInDatabaseErrorDefaultText = "Please run Wall Control 10 Server with security enabled before starting this program for the first time";
		private static readonly string SecurityServerConnectionErrorDefaultText = "Unable to connect to the Wall Control 10 Security Server. Please ensure that it is running.";
		private static readonly string SecurityServerConnectionErrorId = "0006";
		private readonly string securityErrorTitle;
		private readonly ISecurityAdminClientInitialisation securityAdminService;
		private readonly ITranslate translate;
		private readonly IMessageBoxWrapper messagebox;
		private readonly IUserPrincipleDomainCheck userPrincipleCheck;
		private readonly IConfig config;
		private readonly IMutexWrapperFactory mutexWrapperFactory;
		private readonly ISecurityDatabaseWallCheck securityDatabaseWallCheck;
		private readonly ISecurityAdministrationViewModel securityAdministrationViewModel;
		private readonly IMainWindow mainWindow;
		private readonly ILoggingConfigurationService loggingConfigurationService;
		/// <summary>
		/// Set only by PerformLoadCheckAndCreateMutex, so it stays null if Go returns before the
		/// last check.
		/// </summary>
		private IMutexWrapper serviceInstanceMutex;

		/// <summary>Constructor for SecurityClientBootstrapper</summary>
		/// <param name="securityAdminService">Security Administration Client Initialisation object</param>
		/// <param name="translate">Language Translations object</param>
		/// <param name="messagebox">Utility class that wraps the interactions of WPF <see cref="MessageBox"/> class</param>
		/// <param name="userPrincipleDomainCheck">Utility class for user principle check</param>
		/// <param name="config">configuration object</param>
		/// <param name="mutexWrapperFactory">Factory to create wrapper instance of Mutex class</param>
		/// <param name="securityDatabaseWallCheck">Security Database Wall Check class</param>
		/// <param name="securityAdministrationViewModel">Security Administration View Model</param>
		/// <param name="mainWindow">The Main Window</param>
		/// <param name="loggingConfigurationService">The logging configuration service</param>
		public SecurityClientBootstrapper(
			ISecurityAdminClientInitialisation securityAdminService,
			ITranslate translate,
			IMessageBoxWrapper messagebox,
			IUserPrincipleDomainCheck userPrincipleDomainCheck,
			IConfig config,
			IMutexWrapperFactory mutexWrapperFactory,
			ISecurityDatabaseWallCheck securityDatabaseWallCheck,
			ISecurityAdministrationViewModel securityAdministrationViewModel,
			IMainWindow mainWindow,
			ILoggingConfigurationService loggingConfigurationService)
		{
			this.securityAdminService = securityAdminService;
			this.translate = translate;
			this.messagebox = messagebox;
			userPrincipleCheck = userPrincipleDomainCheck;
			this.config = config;
			this.mutexWrapperFactory = mutexWrapperFactory;
			this.securityDatabaseWallCheck = securityDatabaseWallCheck;
			this.securityAdministrationViewModel = securityAdministrationViewModel;
			this.mainWindow = mainWindow;
			this.loggingConfigurationService = loggingConfigurationService;
			// Translated once, when the container builds this object, so the language has to be
			// initialised first; App resolves the bootstrapper only after
			// languageInitializer.Initialise.
			securityErrorTitle = translate.Element(SecurityAdministrationClientSection, "0008", "Wall Control 10 Security Client Error");
		}

		public IMutexWrapper ServiceInstanceMutex { get { return serviceInstanceMutex; } }

		/// <summary>
		/// Performs the startup checks to confirm that the security client is running under an appropriate context
		/// and that the security data contains at least one wall
		/// </summary>
		public bool Go()
		{
			// Subscribed before any check runs, so an exception no code catches, here or later, is
			// logged, releases the mutex and shuts the application down.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			bool securityAdminClientInitialisedSuccessfully = InitialiseSecurityAdminClient();
			if (!securityAdminClientInitialisedSuccessfully)
			{
				return false;
			}

			bool performConnectionAndSecurityDatabaseWallCheck = PerformConnectionAndSecurityDatabaseWallCheck();
			if (!performConnectionAndSecurityDatabaseWallCheck)
			{
				return false;
			}

			bool isProcessRunningUnderDomainContext = IsProcessRunningUnderDomainContext();
			if (!isProcessRunningUnderDomainContext)
			{
				PromptUserThatApplicationDomainCheckFailed();
				return false;
			}

			// The mutex check comes last, so a failure in any earlier check returns before a mutex
			// exists.
			bool performLoadCheckAndCreateMutex = PerformLoadCheckAndCreateMutex();
			if (!performLoadCheckAndCreateMutex)
			{
				PromptUserThatApplicationIsAlreadyLoaded();
				return false;
			}

			securityAdministrationViewModel.Initialise();
			mainWindow.DataContext = securityAdministrationViewModel;
			// The as cast gives null if the injected window is not a WPF Window, and App's
			// MainWindow?.Show() then shows nothing.
			System.Windows.Application.Current.MainWindow = mainWindow as System.Windows.Window;

			return true;
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				loggingConfigurationService.HandleUnhandledException(e);
			}
			finally
			{
				// The finally block runs even if logging throws; ?. covers a handler that fires
				// before the mutex exists or after the Application is gone.
				ServiceInstanceMutex?.ReleaseMutex();
				System.Windows.Application.Current?.Shutdown();
			}
		}

		/// <summary>
		/// Takes a coded exception that is to be displayed to the user with a translated string and general error message
		/// </summary>
		/// <param name="exceptionCode">int extract of the HResult</param>
		public void PromptUserThatExceptionOccurred(int exceptionCode)
		{
			// The code fills {0}, so a code of -5 gives "An unexpected error has occurred '-5' and
			// the program will now close..."; a translation without {0} simply leaves the code
			// out.
			string message = string.Format(translate.Element(SecurityAdministrationClientSection, GeneralExceptionId, GeneralExceptionDefaultText), exceptionCode);
			UserMessagePrompt(message);
		}

		/// <summary>
		/// Performs the connection with security server check and security database check for at least one wall
		/// </summary>
		/// <returns>true if connection to server is available; otherwise false</returns>
		private bool PerformConnectionAndSecurityDatabaseWallCheck()
		{
			try
			{
				// Only EndpointNotFoundException counts as the server being unreachable; any other
				// exception from the query passes up through Go to App's catch and the general
				// error prompt.
				bool isWallAvailableInSecurityDatabase = securityDatabaseWallCheck.AreAnyWallsInSecurityDatabase();
				if (!isWallAvailableInSecurityDatabase)
				{
					PromptUserThatSecurityDataHasNoWalls();
					return false;
				}

				return true;
			}
			catch (EndpointNotFoundException)
			{
				UserTranslatedMessagePrompt(SecurityAdministrationClientSection, SecurityServerConnectionErrorId, SecurityServerConnectionErrorDefaultText);
				return false;
			}
		}

		private void PromptUserThatSecurityDataHasNoWalls()
		{
			UserTranslatedMessagePrompt(SecurityAdministrationClientSection, NoWallInDatabaseErrorId, NoWallInDatabaseErrorDefaultText);
		}

		/// <summary>
		/// Performs the load check on any other instances of the security client that are running and provides
		/// a mutex to this (new) instance of the client should the load check pass
		/// </summary>
		/// <returns>true if the load check passes; otherwise false</returns>
		private bool PerformLoadCheckAndCreateMutex()
		{
			NativeDiagnostics.TraceEnter();
			string serviceAddress = config.GetSetting<string>(AppSettings.ClassName, MutexName);
			// A missing or empty setting throws here, outside the try, so it reaches App's catch
			// and the general error prompt rather than the already-loaded message.
			ValueGuard.ThrowIfNullOrEmpty(serviceAddress, "serviceAddress");

			bool runningFirstInstance;
			try
			{
				// The out flag from the factory becomes the result, and the wrapper is kept even
				// when the flag is false; an exception while creating it is logged and also
				// returns false, so Go then shows the already-loaded message.
				serviceInstanceMutex = mutexWrapperFactory.Create(true, serviceAddress, out runningFirstInstance);
				return runningFirstInstance;
			}
			catch (Exception ex)
			{
				Logger.Error(ex, MutexFailure + " " + ex.Message + " [" + AppDomain.CurrentDomain.FriendlyName + "]");
				return false;
			}
		}

		/// <summary>
		/// Takes a blanket message with a translated string and general error message and promotes it to the user
		/// </summary>
		private void PromptUserThatApplicationDomainCheckFailed()
		{
			UserTranslatedMessagePrompt(SecurityAdministrationClientSection, DomainCheckFailedId, UrmDomainCheckFailed);
		}

		/// <summary>
		/// Takes a blanket message with a translated string and general error message and promotes it to the user
		/// </summary>
		private void PromptUserThatApplicationIsAlreadyLoaded()
		{
			UserTranslatedMessagePrompt(SecurityAdministrationClientSection, ApplicationAlreadyLoadedId, ApplicationAlreadyLoadedDefaultText);
		}

		private void UserTranslatedMessagePrompt(string sectionName, string id, string defaultText)
		{
			string message = translate.Element(sectionName, id, defaultText);
			messagebox.Show(message, securityErrorTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		private void UserMessagePrompt(string message)
		{
			ValueGuard.ThrowIfNull(message, "message");
			messagebox.Show(message, securityErrorTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		private bool IsProcessRunningUnderDomainContext()
		{
			// Throws if the container supplied no domain check, so the exception reaches App's
			// catch instead of counting as a failed check.
			ValueGuard.ThrowIfNull(userPrincipleCheck, "userPrincipleCheck");
			return userPrincipleCheck.IsUserPrincipleNameValid();
		}

		private bool InitialiseSecurityAdminClient()
		{
			try
			{
				securityAdminService.Initialise();
			}
			catch (LdapException ldapEx)
			{
				NativeDiagnostics.Exception(ldapEx, "InitialiseSecurityAdminClient");
				// ErrorCode is the LDAP result code from the exception, and it fills {0} in the
				// message.
				string message = string.Format(translate.Element(SecurityAdministrationClientSection, LdapInitialisationErrorId, LdapInitialisationErrorDefaultText), ldapEx.ErrorCode);
				UserMessagePrompt(message);
				return false;
			}

			return true;
		}
	}
}
