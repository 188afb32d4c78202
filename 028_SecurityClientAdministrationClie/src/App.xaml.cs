/*
 * Starts the application by building the Windsor container, then setting up branding, logging and
 * language, and last handing control to the bootstrapper, whose Go result decides whether the main
 * window is shown or the app shuts down. The order matters because later steps depend on earlier
 * ones: logging is configured with the branding application tag, and the bootstrapper translates
 * its error title in its constructor. Any exception during startup is shown through the
 * bootstrapper if it exists, logged, and ends the app. The single-instance mutex is taken from the
 * bootstrapper and released in OnExit.
 */
using Core.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;
using SecurityInfrastructure;
using Shared.Branding.Infrastructure;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Diagnostics.Logging;
using System;
using System.Linq;
using System.Windows;

namespace Security.Client.AdministrationClient
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		private IMutexWrapper serviceInstanceMutex;
		private IWindsorContainer container;

		protected override void OnStartup(StartupEventArgs e)
		{
			ISecurityClientBootstrapper bootstrap = null;
			base.OnStartup(e);
			NativeDiagnostics.ProcessCommandLineArguments(e.Args);

			try
			{
				// Setup the IOC container early as all classes required for subsequent processes (i.e. Bootstrapper)
				// will be registered within this call
				container = new WindsorContainer();
				// Lets components depend on factory interfaces that Windsor implements at run
				// time.
				container.AddFacility<TypedFactoryFacility>();
				// With true, constructors that take an array receive every registered
				// implementation, or an empty array when none is registered.
				container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));
				
				// Remove as we do not support property injections, instead all dependencies should be constructor injected
				PropertiesDependenciesModelInspector dependencyModel = container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();
				container.Kernel.ComponentModelBuilder.RemoveContributor(dependencyModel);
				// The admin installer here supplies the IUserSettings that is resolved below for
				// the language.
				container.Install(new SecurityClientWindsorInstaller(),
					new SharedBrandingWindsorInstaller(),
					new DiagnosticsLogWindsorInstaller(),
					new CoreUtilityWindsorInstaller(),
					new SecurityClientAdminWindsorInstaller(),
					new CoreLanguageWindsorInstaller(),
					new SecurityInfraWindsorInstaller());

				IBrandingBootstrapper branding = container.Resolve<IBrandingBootstrapper>();
				branding.Initialise(false);
				// The tag is read only after Initialise, because logging is configured with it on
				// the next step.
				string applicationTag = branding.OEMStrings[OemStringResources.ApplicationTag];

				// Configure NLog
				container.Resolve<ILoggingConfigurationService>().ConfigureLogging(LoggedApplication.RiskManagementApplications, applicationTag);
				
				// Get user language settings
				IUserSettings userSettings = container.Resolve<IUserSettings>();
				string language = userSettings.Get<string>(UserSettingKeys.ApplicationLanguage);
				ILanguageInitializer languageInitializer = container.Resolve<ILanguageInitializer>();
				languageInitializer.Initialise(language);

				bootstrap = container.Resolve<ISecurityClientBootstrapper>();
				bool initialised = bootstrap.Go();
				if (!initialised)
				{
					// Go has already shown its own message box, so the app only shuts down here.
					PerformShutdown();
					return;
				}

				// Keep a copy of the service instance mutex so it can be released on exit
				serviceInstanceMutex = bootstrap.ServiceInstanceMutex;
				Current.MainWindow?.Show();
			}
			catch (Exception ex)
			{
				// bootstrap is still null if the failure came before it was resolved; then no
				// message box appears and the app just logs and shuts down.
				bootstrap?.PromptUserThatExceptionOccurred(ex.HResult);
				NativeDiagnostics.Exception(ex, "OnStartup");
				PerformShutdown();
			}
		}

		protected override void OnExit(ExitEventArgs e)
		{
			NativeDiagnostics.Log("Closing SecurityAdminClient mutex");
			// Null when startup failed before the mutex was kept, so nothing is released then.
			serviceInstanceMutex?.ReleaseMutex();
		}

		private void PerformShutdown()
		{
			NativeDiagnostics.TraceEnter();
			Shutdown();
		}
	}
}
