/*
 * Registers SecurityClientUserSettings as the container's IUserSettings, so the language App reads
 * at startup and the one MainWindow uses for help both come from the application's saved user
 * settings.
 */
using Core.Utility;
using Core.Utility.Interfaces;

namespace Security.Client.AdministrationClient
{
	using Castle.MicroKernel.Registration;
	using Castle.Windsor;

	/// <summary>
	/// Defines an installer for the Windsor container ioc implementation
	/// </summary>
	public class SecurityClientAdminWindsorInstaller : BaseWindsorInstaller<SecurityClientAdminWindsorInstaller>
	{
		/// <summary>
		/// Register the components with the container
		/// </summary>
		/// <param name="container">The container that should be used for the registrations</param>
		protected override void RegisterComponents(IWindsorContainer container)
		{
			container.Register(Component.For<IUserSettings>().ImplementedBy<SecurityClientUserSettings>().IsDefault());
		}
	}
}
